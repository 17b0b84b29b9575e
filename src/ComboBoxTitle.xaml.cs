/*
 * Wraps a labelled combo box as a user control, passing most properties straight through to the
 * inner comboBox and title elements from its XAML. Selection changes go through
 * OnComboBoxSelectionChanged, where CancelSelectionChanged can swallow one event before the public
 * SelectionChanged event is raised.
 */
namespace CalvaTo {
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// ComboBoxTitle.xaml の相互作用ロジック
    /// </summary>
    public partial class ComboBoxTitle : UserControl
    {
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// A true CancelSelectionChanged suppresses exactly one selection change and then resets
        /// itself, so a caller must set it again before each programmatic change it wants hidden.
        /// </summary>
        private void OnComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (CancelSelectionChanged == true) {
                CancelSelectionChanged = false;
                return;
            }
            if (SelectionChanged != null)
            {
                // The original sender and event arguments are passed on unchanged.
                SelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// SelectedIndex is kept in its own dependency property, with -1 as the default.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
                DependencyProperty.Register(nameof(SelectedIndex), typeof(int), typeof(ComboBoxTitle),
                        new UIPropertyMetadata(-1));

        public string Title {
            get => (string)this.title.Content;
            set => this.title.Content = value;
        }

        public string DisplayMemberPath {
            get => this.comboBox.DisplayMemberPath;
            set => this.comboBox.DisplayMemberPath = value;
        }

        public bool IsReadOnly {
            get => this.comboBox.IsReadOnly;
            set => this.comboBox.IsReadOnly = value;
        }

        public IEnumerable ItemsSource {
            get => this.comboBox.ItemsSource;
            set => this.comboBox.ItemsSource = value;
        }

        public int SelectedIndex {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        public double MaxDropDownHeight {
            get => this.comboBox.MaxDropDownHeight;
            set => this.comboBox.MaxDropDownHeight = value;
        }

        public bool IsEditable {
            get => this.comboBox.IsEditable;
            set => this.comboBox.IsEditable = value;
        }

        public string Text {
            get => this.comboBox.Text;
            set => this.comboBox.Text = value;
        }

        public ItemCollection Items {
            get => this.comboBox.Items;
        }

        /// <summary>
        /// Hides the inherited IsEnabled so that the setter also dims the title and its background
        /// to 0.2 opacity when false and restores 1.0 when true; changes made through the
        /// dependency property directly, or through a base-typed reference, skip the dimming.
        /// </summary>
        public new bool IsEnabled {
            get => (bool)this.GetValue(ComboBoxTitle.IsEnabledProperty);
            set
            {
                this.SetValue(ComboBoxTitle.IsEnabledProperty, value);
                if (value) {
                    title.Opacity = 1.0;
                    titleBack.Opacity = 1.0;
                }
                else {
                    title.Opacity = 0.2;
                    titleBack.Opacity = 0.2;
                }            
            }
        }

        public bool CancelSelectionChanged { get; set; }

        public ComboBoxTitle() {
            InitializeComponent();
        }
    }
}
