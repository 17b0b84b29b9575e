/*
 * Defines a switch control with a nullable IsChecked state, a left label, separate on and off
 * texts, and a background brush for the checked state. TextRight is a shortcut that writes one
 * string to both TextOn and TextOff and reads back TextOff.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CalvaTo
{
  /// <summary>
  /// ToggleSwitch.xaml の相互作用ロジック
  /// </summary>
  public partial class ToggleSwitch : UserControl
  {
    /// <summary>
    /// bool? allows a third, null state; the default is false.
    /// </summary>
    public static readonly DependencyProperty IsCheckedProperty =
        DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(ToggleSwitch),
        new UIPropertyMetadata(false)
        );

    public static readonly DependencyProperty TextLeftProperty =
        DependencyProperty.Register(nameof(TextLeft), typeof(string), typeof(ToggleSwitch),
        new UIPropertyMetadata(""));

    public static readonly DependencyProperty TextOnProperty =
        DependencyProperty.Register(nameof(TextOn), typeof(string), typeof(ToggleSwitch),
        new UIPropertyMetadata("On"));

    public static readonly DependencyProperty TextOffProperty =
        DependencyProperty.Register(nameof(TextOff), typeof(string), typeof(ToggleSwitch),
        new UIPropertyMetadata("Off"));

    public static readonly DependencyProperty CheckedBackColorProperty =
        DependencyProperty.Register(nameof(CheckedBackColor), typeof(Brush), typeof(ToggleSwitch),
        new UIPropertyMetadata(Brushes.Transparent));


    public bool? IsChecked
    {
      get { return (bool?)GetValue(IsCheckedProperty); }
      set { SetValue(IsCheckedProperty, value); }
    }

    public string TextLeft
    {
      get { return (string)GetValue(TextLeftProperty); }
      set { SetValue(TextLeftProperty, value); }
    }

    /// <summary>
    /// This is a plain property, not a dependency property, so it cannot be a binding target.
    /// Setting it overwrites both TextOn and TextOff, and reading it returns only TextOff.
    /// </summary>
    public string TextRight
    {
      get { return TextOff; }
      set
      {
        TextOff = value;
        TextOn = value;
      }
    }

    public string TextOn
    {
      get { return (string)GetValue(TextOnProperty); }
      set { SetValue(TextOnProperty, value); }
    }

    public string TextOff
    {
      get { return (string)GetValue(TextOffProperty); }
      set { SetValue(TextOffProperty, value); }
    }

    public Brush CheckedBackColor
    {
      get { return (Brush)GetValue(CheckedBackColorProperty); }
      set { SetValue(CheckedBackColorProperty, value); }
    }

    public ToggleSwitch()
    {
      InitializeComponent();
      // Reads the control's own Resources dictionary after InitializeComponent has loaded the
      // markup. A missing key yields null from the indexer, which would leave CheckedBackColor
      // null.
      this.CheckedBackColor = (Brush)Resources["ToggleSwitch.Disabled.Background"];
    }

  }
}
