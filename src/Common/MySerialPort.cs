/*
 * Wraps a serial port so that received bytes reach the UI thread as a DataReceived event, and
 * queued commands go out one at a time. Open starts the port and a BackgroundWorker. The port's
 * DataReceived handler appends bytes to a shared buffer under a lock. The worker loop drains that
 * buffer every 10 ms, reports it through ReportProgress and writes the next queued command. Once a
 * command is written, Sending blocks further writes until a '>' byte arrives. Close only cancels
 * the worker; the port itself is closed in worker__RunWorkerCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows;

namespace CalvaTo.Common
{
    /// <summary>
    /// COM ポートアクセス
    /// </summary>
    public class MySerialPort
    {
        public SerialPort Port { get; protected set; }
        private BackgroundWorker pollingWorker_;

        /// <summary>
        /// 送信中フラグ（カメラは送信要求コマンド以外のコマンドを実行中、送信要求を無視する）
        /// </summary>
        public bool Sending { get; set; }

        /// <summary>
        /// 受信データをあつめるバッファ
        /// </summary>
        private List<byte> receivedData_ = new List<byte>();

        /// <summary>
        /// 送信コマンドのキュー
        /// </summary>
        private Queue<string> sendQueue_ = new Queue<string>();

        /// <summary>
        /// BackgroundWorker ごとのポート（処理終了時に閉じる）
        /// </summary>
        private Dictionary<BackgroundWorker, SerialPort> workerPorts_ = new Dictionary<BackgroundWorker, SerialPort>();

        /// <summary>
        /// 未オープン状態にする
        /// </summary>
        public MySerialPort()
        {
            Port = null;
        }

        /// <summary>
        /// インスタンス破棄
        /// </summary>
        ~MySerialPort()
        {
            // 報告用 BackgroundWorker を破棄する
            if (pollingWorker_ != null && pollingWorker_.IsBusy)
            {
                // Only asks the loop to stop; the port is closed later, when
                // worker__RunWorkerCompleted runs.
                pollingWorker_.CancelAsync();
            }
        }

        /// <summary>
        /// 別スレッドの処理（データ受信通知、送信データの書き込みを行う）
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">引数</param>
        private void worker__DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (sender as BackgroundWorker);

            Sending = false;

            while (!worker.CancellationPending)
            {
                // Count is read without the lock, but the copy and the clear below both happen
                // under it, so bytes the DataReceived handler appends in between are kept for the
                // next pass.
                if (0 < receivedData_.Count)
                {
                    byte[] receivedData = null;
                    lock (receivedData_)
                    {
                        receivedData = receivedData_.ToArray();
                        receivedData_.Clear();
                    }
                    foreach(var data in receivedData)
                    {
                        // A '>' anywhere in the chunk is taken as the end of the current command
                        // and lets the next queued command be sent. For example, a chunk ending in
                        // '>' clears Sending.
                        if (data == '>')
                        {
                            Sending = false;
                            break;
                        }
                    }

                    DumpData(receivedData);

                    // データ受信通知を出す
                    worker.ReportProgress(0, receivedData);
                }

                // 送信制御
                if (!Sending && 0 < sendQueue_.Count)
                {
                    lock (sendQueue_)
                    {
                        // WriteLine appends the port's NewLine to the command; at most one command
                        // is written per 10 ms pass.
                        Port.WriteLine(sendQueue_.Dequeue());
                    }
                    // Stays true until a received chunk contains '>', so commands queued meanwhile
                    // wait in sendQueue_.
                    Sending = true;
                }

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 進捗報告（データ受信通知）
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">引数</param>
        private void worker__ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised through the synchronization context captured by RunWorkerAsync, which on a
            // WPF UI thread means DataReceived handlers run on that thread. The argument is the
            // array copied in worker__DoWork.
            DataReceived(this, e.UserState as byte[]);
        }

        /// <summary>
        /// BackgroundWorker 処理終了時の後始末
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">引数</param>
        private void worker__RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 通信エラー処理
            if (e.Error != null)
            {
                // e.Error holds an exception thrown inside worker__DoWork, for example by
                // WriteLine on the port. It is shown before the port is closed.
                MessageBox.Show(e.Error.Message, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            // シリアルポートを閉じる（この worker のポート。後の Open で開いたポートは閉じない）
            var worker = sender as BackgroundWorker;
            workerPorts_[worker].Close();
            workerPorts_.Remove(worker);
            
            // Handlers are detached before Dispose so the disposed worker keeps no references back
            // to this instance.
            worker.DoWork -= new DoWorkEventHandler(worker__DoWork);
            worker.ProgressChanged -= new ProgressChangedEventHandler(worker__ProgressChanged);
            worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(worker__RunWorkerCompleted);
            worker.Dispose();
        }

        /// <summary>
        /// コマンド送信を予約
        /// </summary>
        /// <param name="str">送信コマンド文字列</param>
        public void SendCommand(string str)
        {
            // Locked because the worker thread dequeues from the same queue; commands go out in
            // the order they were queued.
            lock (sendQueue_)
            {
                sendQueue_.Enqueue(str);
            }
        }

        // 受信データをデバッグ用に整形する
        [Conditional("DEBUG")]
        private static void DumpData(byte[] buf)
        {
            var builder = new StringBuilder(4096);

            foreach (var data in buf)
            {
                // Printable ASCII is shown as is, and CR and LF become tags. Any other byte
                // becomes its decimal value in brackets, e.g. 0x1B becomes [27]. Calls are
                // compiled out of non-DEBUG builds.
                if (0x20 <= data && data <= 0x7E)
                {
                    builder.Append((char)data);
                }
                else
                {
                    switch (data)
                    {
                        case 0x0A:  // LF
                            builder.Append("[LF]");
                            break;
                        case 0x0D:  // CR
                            builder.Append("[CR]");
                            break;
                        default:
                            builder.Append("[" + data + "]");
                            break;
                    }
                }
            }
            Debug.WriteLine(builder.ToString());
        }

        /// <summary>
        /// ポートを開き受信処理を開始する
        /// </summary>
        /// <param name="portName">COM ポート名</param>
        /// <param name="baudRate">COM パラメータ</param>
        public void Open(string portName, int baudRate)
        {
            receivedData_.Clear();
            Port = new SerialPort(portName, baudRate);
            Port.RtsEnable = true;  // RTS 信号出力
            Port.DtrEnable = true;  // DTR 信号出力
            Port.DataReceived += (sender, e) =>
            {
                // Runs on a thread-pool thread, reads only the bytes already available from the
                // port that raised the event, and appends the bytes actually read under the lock.
                var port = sender as SerialPort;
                var count = port.BytesToRead;
                if (0 < count)
                {
                    var ar = new byte[count];
                    Array.Resize(ref ar, port.Read(ar, 0, count));
                    lock (receivedData_)
                    {
                        receivedData_.AddRange(ar);     // データをためる
                    }
                }
            };
            Port.Open();

            pollingWorker_ = new BackgroundWorker();
            // Records which port this worker owns, so completion closes that port even after Port
            // has been replaced by a later Open.
            workerPorts_[pollingWorker_] = Port;
            pollingWorker_.DoWork += new DoWorkEventHandler(worker__DoWork);
            pollingWorker_.ProgressChanged += new ProgressChangedEventHandler(worker__ProgressChanged);
            pollingWorker_.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker__RunWorkerCompleted);
            //BackgroundWorker の以下のプロパティを設定する。
            pollingWorker_.WorkerSupportsCancellation = true;    //WorkerSupportsCancellation プロパティに true を指定し、キャンセルを可能にする
            pollingWorker_.WorkerReportsProgress = true;         //WorkerReportsProgress プロパティに true を指定し、処理経過の通知を可能にする
            // Started only after both flags are set; without them, ReportProgress in the loop and
            // CancelAsync in Close would throw InvalidOperationException.
            pollingWorker_.RunWorkerAsync();
        }

        /// <summary>
        /// 受信処理を停止する（ポートは処理終了時に閉じる）
        /// </summary>
        public void Close()
        {
            // Requires a prior Open, since pollingWorker_ is set only there; the loop notices the
            // request within one 10 ms pass.
            pollingWorker_.CancelAsync();
        }

        /// <summary>
        /// Raised with this instance and the received bytes, one chunk per worker pass, so a single
        /// reply may span several events.
        /// </summary>
        public event MyDataReceivedEventHandler DataReceived;
    }
}
