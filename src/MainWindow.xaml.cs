using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CalvaTo.Common;
using CalvaTo.Spec;

namespace CalvaTo
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created before InitializeComponent; its constructor runs MyCamera.Init.
        /// </summary>
        private readonly CtrlData ctrlData_ = new CtrlData();

        private readonly MySerialPort serialPort_ = new MySerialPort();

        public MainWindow()
        {
            DataContext = ctrlData_;
            InitializeComponent();

            // SliderThumbTwo's limits are doubles, and the WB limits are instance fields, so
            // both are set here rather than in XAML.
            sliderApertureLimit.Minimum = MyLens.APERTURE_VALUE_MIN;
            sliderApertureLimit.Maximum = MyLens.APERTURE_VALUE_MAX;
            cboWbMode.ItemsSource = MyCamera.Wb.ModeInfoArray;
            nudWbRGain.Minimum = nudWbBGain.Minimum = MyCamera.Wb.GAIN_MIN;
            nudWbRGain.Maximum = nudWbBGain.Maximum = MyCamera.Wb.GAIN_MAX;

            spotBlock.MouseDown += spotBlock.SpotBlock_MouseDown;
            spotBlock.MouseMove += spotBlock.SpotBlock_MouseMove;
            spotBlock.MouseUp += spotBlock.SpotBlock_MouseUp;
            afFrame.MouseDown += afFrame.AFFrame_MouseDown;
            afFrame.MouseMove += afFrame.AFFrame_MouseMove;
            afFrame.MouseUp += afFrame.AFFrame_MouseUp;
        }

        /// <summary>
        /// COM ポートを選択して接続する。Cancel や接続失敗のときは未接続のまま。
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var dialog = new SerialPortSelectWindow { Owner = this };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            // DataReceived is raised without a null check, so it is subscribed before Open.
            serialPort_.DataReceived += SerialPort_DataReceived;
            try
            {
                serialPort_.Open(dialog.PortName, dialog.BaudRate);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            serialPort_.SendCommand(FactoryCommand.GET_VERSION_INFO);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // A failed Open leaves Port set but closed, and Close needs a started worker.
            if (serialPort_.Port != null && serialPort_.Port.IsOpen)
            {
                serialPort_.Close();
            }
        }

        private void SerialPort_DataReceived(object sender, byte[] data)
        {
            txtReceived.AppendText(Encoding.ASCII.GetString(data));
        }

        /// <summary>
        /// ボタンの Tag のコマンド文字列を送信する
        /// </summary>
        private void BtnCommand_Click(object sender, RoutedEventArgs e)
        {
            serialPort_.SendCommand((string)((Button)sender).Tag);
        }

        /// <summary>
        /// バージョン情報取得（私製）: "GVI" とボタンの Tag のパラメータ
        /// </summary>
        private void BtnVersionInfoPrivate_Click(object sender, RoutedEventArgs e)
        {
            serialPort_.SendCommand(FactoryCommand.GET_VERSION_INFO_PRIVATE + " " + ((Button)sender).Tag);
        }

        /// <summary>
        /// 虫食い画素補正の検出開始: "SFA 100" と検知しきい値
        /// </summary>
        private void BtnDetectDefectWhite_Click(object sender, RoutedEventArgs e)
        {
            serialPort_.SendCommand(FactoryCommand.SEND_DETECT_DEFRCT_WHITE + " " + ctrlData_.FactorySDDW);
        }
    }
}
