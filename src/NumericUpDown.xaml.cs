/*
 * Provides an integer spin control. Up and down button handlers move Value in Step increments and
 * clamp it to Minimum and Maximum, but the property system itself never coerces Value. Each Value
 * change raises ValueChanged, refreshes the two button-enabled flags and, while UpdateText is
 * true, rewrites Text. When TextReadOnly is false, Text written from outside is coerced to an
 * in-range integer string and then parsed back into Value. An equality check in that path stops
 * the Value-to-Text-to-Value round trip after one pass. Changes to Maximum or Minimum only refresh
 * the button flags.
 */
using System.Windows;
using System.Windows.Controls;

namespace CalvaTo
{

  /// <summary>
  /// NumericUpDown.xaml の相互作用ロジック
  /// </summary>
  public partial class NumericUpDown : UserControl
  {
    /// <summary>
    /// The default int.MaxValue, like Minimum's int.MinValue, leaves the range open until it is
    /// set. Changing either bound re-evaluates the button flags but does not move Value.
    /// </summary>
    public static readonly DependencyProperty MaximumProperty =
      DependencyProperty.Register(nameof(Maximum), typeof(int), typeof(NumericUpDown),
      new UIPropertyMetadata(int.MaxValue, MaximumPropertyChangedCallback));

    public static readonly DependencyProperty MinimumProperty =
      DependencyProperty.Register(nameof(Minimum), typeof(int), typeof(NumericUpDown),
      new UIPropertyMetadata(int.MinValue, MinimumPropertyChangedCallback));

    public static readonly DependencyProperty ValueProperty =
      DependencyProperty.Register(nameof(Value), typeof(int), typeof(NumericUpDown),
      new UIPropertyMetadata(0, ValuePropertyChangedCallback));

    public static readonly DependencyProperty StepProperty =
      DependencyProperty.Register(nameof(Step), typeof(int), typeof(NumericUpDown),
      new UIPropertyMetadata(1));



    /// <summary>
    /// When true, every Value change writes Value's decimal string into Text.
    /// </summary>
    public static readonly DependencyProperty UpdateTextProperty =
      DependencyProperty.Register(nameof(UpdateText), typeof(bool), typeof(NumericUpDown),
      new UIPropertyMetadata(true));

    /// <summary>
    /// The default "0" matches Value's default 0, so the two agree before any change callback has
    /// run.
    /// </summary>
    public static readonly DependencyProperty TextProperty =
      DependencyProperty.Register(nameof(Text), typeof(string), typeof(NumericUpDown),
      new UIPropertyMetadata("0", TextPropertyChangedCallback, TextPropertyCoerceValueCallback));

    /// <summary>
    /// The default is true, so unless it is cleared, Text is neither coerced nor parsed back into
    /// Value.
    /// </summary>
    public static readonly DependencyProperty TextReadOnlyProperty =
      DependencyProperty.Register(nameof(TextReadOnly), typeof(bool), typeof(NumericUpDown),
      new UIPropertyMetadata(true));

    public static readonly DependencyProperty UnitProperty =
      DependencyProperty.Register(nameof(Unit), typeof(string), typeof(NumericUpDown),
      new UIPropertyMetadata(""));

    /// <summary>
    /// Recomputed by CheckPathColor after each change of Value, Maximum or Minimum.
    /// </summary>
    public static readonly DependencyProperty UpButtonIsEnabledProperty =
      DependencyProperty.Register(nameof(UpButtonIsEnabled), typeof(bool), typeof(NumericUpDown),
      new UIPropertyMetadata(true));

    public static readonly DependencyProperty DownButtonIsEnabledProperty =
      DependencyProperty.Register(nameof(DownButtonIsEnabled), typeof(bool), typeof(NumericUpDown),
      new UIPropertyMetadata(true));

    public int Maximum
    {
      get { return (int)this.GetValue(MaximumProperty); }
      set { this.SetValue(MaximumProperty, value); }
    }

    public int Minimum
    {
      get { return (int)this.GetValue(MinimumProperty); }
      set { this.SetValue(MinimumProperty, value); }
    }

    public int Value
    {
      get { return (int)this.GetValue(ValueProperty); }
      // SetCurrentValue changes the effective value without replacing a binding or other value
      // source on the property, so a binding on Value keeps working after the buttons or the text
      // change it.
      set { this.SetCurrentValue(ValueProperty, value); }
    }

    public event System.EventHandler<System.Windows.DependencyPropertyChangedEventArgs> ValueChanged;
    private void RaiseValueChangedEvent(System.Windows.DependencyPropertyChangedEventArgs e)
    {
      ValueChanged?.Invoke(this, e);
    }

    public int Step
    {
      get { return (int)this.GetValue(StepProperty); }
      set { this.SetValue(StepProperty, value); }
    }

    public bool UpdateText
    {
      get { return (bool)this.GetValue(UpdateTextProperty); }
      set { this.SetValue(UpdateTextProperty, value); }
    }

    public string Text
    {
      get { return (string)this.GetValue(TextProperty); }
      set { this.SetValue(TextProperty, value); }
    }

    public bool TextReadOnly
    {
      get { return (bool)this.GetValue(TextReadOnlyProperty); }
      set { this.SetValue(TextReadOnlyProperty, value); }
    }

    public string Unit
    {
      get { return (string)this.GetValue(UnitProperty); }
      set { this.SetValue(UnitProperty, value); }
    }

    public bool UpButtonIsEnabled
    {
      get { return (bool)this.GetValue(UpButtonIsEnabledProperty); }
      set { this.SetValue(UpButtonIsEnabledProperty, value); }
    }

    public bool DownButtonIsEnabled
    {
      get { return (bool)this.GetValue(DownButtonIsEnabledProperty); }
      set { this.SetValue(DownButtonIsEnabledProperty, value); }
    }

    public NumericUpDown()
    {
      this.InitializeComponent();
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
    }

    /// <summary>
    /// Steps up only when Value is below Maximum, then clamps an overshoot. With Value 8, Step 5
    /// and Maximum 10 it goes 8 to 13 to 10, and each of the two assignments passes through
    /// ValuePropertyChangedCallback and raises ValueChanged.
    /// </summary>
    private void PART_UpButton_Click(object sender, RoutedEventArgs e)
    {
      if (this.Value < Maximum)
      {
        this.Value += Step;
        if (this.Value >= Maximum)
          this.Value = Maximum;
      }
    }

    /// <summary>
    /// Mirror of the up handler: with Value 2, Step 5 and Minimum 0 it goes 2 to -3 to 0.
    /// </summary>
    private void PART_DownButton_Click(object sender, RoutedEventArgs e)
    {
      if (this.Value > Minimum)
      {
        this.Value -= Step;
        if (this.Value <= Minimum)
          this.Value = Minimum;
      }
    }

    /// <summary>
    /// Runs after TextPropertyCoerceValueCallback, so target.Text is already the coerced string.
    /// Value is assigned only when the parsed number differs, which ends the cycle in which that
    /// assignment rewrites Text through ValuePropertyChangedCallback.
    /// </summary>
    private static void TextPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var target = (NumericUpDown)d;
      if (!target.TextReadOnly)
      {
        int outputValue;
        if (int.TryParse(target.Text, out outputValue) && target.Value != outputValue)
          target.Value = outputValue;
      }
    }

    /// <summary>
    /// With Minimum 0, Maximum 10 and Value 3, an editable Text of "abc" becomes "3", "-4" becomes
    /// "0" and "15" becomes "10". In-range numbers pass unchanged, and read-only text is returned
    /// as given.
    /// </summary>
    private static object TextPropertyCoerceValueCallback(DependencyObject target, object valueObject)
    {
      var control = (NumericUpDown)target;
      var newValue = (string)valueObject;

      if (!control.TextReadOnly)
      {
        int outputValue;
        if (!int.TryParse(newValue, out outputValue))
          newValue = control.Value.ToString();
        else if (outputValue < control.Minimum)
          newValue = control.Minimum.ToString();
        else if (control.Maximum < outputValue)
          newValue = control.Maximum.ToString();
      }

      return newValue;
    }



    /// <summary>
    /// Listeners hear the change first, then the button flags are refreshed, then Text is
    /// rewritten, which in editable mode re-enters the Text callbacks.
    /// </summary>
    private static void ValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var control = (NumericUpDown)d;
      control.RaiseValueChangedEvent(e);

      CheckPathColor(control);

      if (control.UpdateText)
        control.Text = control.Value.ToString();
    }

    private static void MaximumPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      CheckPathColor((NumericUpDown)d);
    }

    private static void MinimumPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      CheckPathColor((NumericUpDown)d);
    }

    /// <summary>
    /// Each flag is written false when Value reaches its bound and written true only if it is
    /// currently false, so an already enabled flag is not set again.
    /// </summary>
    private static void CheckPathColor(NumericUpDown control)
    {
      if (control.Value >= control.Maximum)
        control.UpButtonIsEnabled = false;
      else if (control.UpButtonIsEnabled == false)
        control.UpButtonIsEnabled = true;

      if (control.Value <= control.Minimum)
        control.DownButtonIsEnabled = false;
      else if (control.DownButtonIsEnabled == false)
        control.DownButtonIsEnabled = true;
    }

    /// <summary>
    /// Return moves keyboard focus to the next focusable element. Other keys are left alone, and
    /// the event is not marked handled.
    /// </summary>
    private void OnKeyDownHandler_NUDTextBox(object sender, System.Windows.Input.KeyEventArgs e)
    {
      System.Windows.Controls.TextBox tSender = sender as System.Windows.Controls.TextBox;

      if (e.Key == System.Windows.Input.Key.Return)
      {
        tSender.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
      }
    }
  }
}
