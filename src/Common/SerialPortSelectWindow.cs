/*
 * Modal dialog that lets the user pick a serial port name from the ports the system reports and,
 * optionally, a baud rate from three fixed values. The caller sets and reads PortName, BaudRate
 * and CanSelectBaudRate around ShowDialog. OK, Cancel and Esc set DialogResult and close the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace CalvaTo.Common
{
    /// <summary>
    /// COM ポート選択ダイアログ
    /// </summary>
    public partial class SerialPortSelectWindow : Window
    {
        /// <summary>
        /// Order matches cboBaudRate's items, so a combo index is also an index into this array.
        /// </summary>
        private static readonly int[] baudRateArray_ = new int[] { 9600, 38400, 115200 };

        public string PortName
        {
            get
            {
                if (cboPortName.SelectedIndex < 0) {
                    // Null when the system lists no ports, since nothing is selected then.
                    return null;
                }
                return cboPortName.Text;
            }
            set
            {
                // A name not in the list, e.g. a port that has since been removed, leaves the
                // current selection unchanged.
                if (0 < cboPortName.Items.Count)
                {
                    int index = cboPortName.Items.IndexOf(value);

                    if (0 <= index)
                    {
                        cboPortName.SelectedIndex = index;
                    }
                }
            }
        }

        public int BaudRate
        {
            get
            {
                // Uses the combo index directly; the constructor selects index 0, so a value
                // exists from the start.
                return baudRateArray_[cboBaudRate.SelectedIndex];
            }
            set
            {
                int index = Array.IndexOf<int>(baudRateArray_, value);
                // Only 9600, 38400 and 115200 are accepted; e.g. 19200 throws.
                if (index < 0) throw new Exception("Illegal baud rate.");
                cboBaudRate.SelectedIndex = index;
            }
        }

        /// <summary>
        /// ダイアログ使用時にボーレート選択が選択可能か
        /// </summary>
        public Boolean CanSelectBaudRate
        {
            get
            {
                return cboBaudRate.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    cboBaudRate.Visibility = Visibility.Visible;
                    // Window height grows by 50 to make room for the baud rate combo and shrinks
                    // back when it is collapsed.
                    Height = 185;
                }
                else
                {
                    cboBaudRate.Visibility = Visibility.Collapsed;
                    Height = 135;
                }
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialPortSelectWindow()
        {
            InitializeComponent();

            // ボーレートの選択（9.6, 38.4, 115.2 Kbps）
            cboBaudRate.Items.Clear();
            foreach (int baudRate in SerialPortSelectWindow.baudRateArray_)
            {
                cboBaudRate.Items.Add(baudRate.ToString());
            }
            cboBaudRate.SelectedIndex = 0;

            // システムに登録されている COM ポートを列挙する
            cboPortName.ItemsSource = System.IO.Ports.SerialPort.GetPortNames();

            if (0 < cboPortName.Items.Count)
            {
                cboPortName.SelectedIndex = 0;
            }

            // COM ポートが存在しない場合は、ボタンを非活性にする
            btnOk.IsEnabled = (0 < cboPortName.Items.Count);
        }

        /// <summary>
        /// OK ボタン
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">引数</param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog; true
            // tells the caller to read PortName and BaudRate.
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Cancel ボタン
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">引数</param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        /// <summary>
        /// ESC キー入力
        /// </summary>
        /// <param name="sender">Window</param>
        /// <param name="e">引数</param>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
                Close();
            }
        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.OnMouseLeftButtonDown(e);
            // Lets the user move the window by dragging with the left button anywhere this handler
            // is attached.
            this.DragMove();
        }
    }
}
