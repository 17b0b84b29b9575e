/*
 * Holds a two-ended integer range, LowerValue and UpperValue, inside the double bounds Minimum and
 * Maximum. Coercion keeps LowerValue at or above Minimum and at or below UpperValue, and keeps
 * UpperValue at or below Maximum and at or above LowerValue, so the two ends cannot cross. Each
 * end's change callback re-raises its own event, carrying the old and new values after coercion.
 * The tick, snap and change-size properties are only stored; no method in this class reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System;

namespace CalvaTo
{
  /// <summary>
  /// SliderThumbTwo.xaml の相互作用ロジック
  /// </summary>
  public partial class SliderThumbTwo : UserControl
  {
    /// <summary>
    /// Minimum and Maximum have no change callbacks, so moving them does not re-coerce values
    /// already set.
    /// </summary>
    public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(SliderThumbTwo),
            new UIPropertyMetadata((double)0));

    /// <summary>
    /// The defaults 0 and 100 sit on the default bounds. Coercion only runs when a value is set, so
    /// order matters. With Maximum 300 and the defaults, setting LowerValue to 150 first yields
    /// 100, because UpperValue is still 100; setting UpperValue to 200 first and then LowerValue to
    /// 150 gives the intended range.
    /// </summary>
    public static readonly DependencyProperty LowerValueProperty =
      DependencyProperty.Register(nameof(LowerValue), typeof(int), typeof(SliderThumbTwo),
      new UIPropertyMetadata(0, LowerValuePropertyChangedCallback, LowerValueCoerceValueCallback));
    public static readonly DependencyProperty UpperValueProperty =
      DependencyProperty.Register(nameof(UpperValue), typeof(int), typeof(SliderThumbTwo),
      new UIPropertyMetadata(100, UpperValuePropertyChangedCallback, UpperValueCoerceValueCallback));

    public static readonly DependencyProperty MaximumProperty =
      DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(SliderThumbTwo),
      new UIPropertyMetadata((double)100));


    public static readonly DependencyProperty IsSnapToTickEnabledProperty =
      DependencyProperty.Register(nameof(IsSnapToTickEnabled), typeof(bool), typeof(SliderThumbTwo),
      new UIPropertyMetadata(false));
    public static readonly DependencyProperty SmallChangeProperty =
      DependencyProperty.Register(nameof(SmallChange), typeof(double), typeof(SliderThumbTwo),
      new UIPropertyMetadata((double)1));
    public static readonly DependencyProperty LargeChangeProperty =
            DependencyProperty.Register(nameof(LargeChange), typeof(double), typeof(SliderThumbTwo),
            new UIPropertyMetadata((double)1));
    public static readonly DependencyProperty TickFrequencyProperty =
            DependencyProperty.Register(nameof(TickFrequency), typeof(double), typeof(SliderThumbTwo),
            new UIPropertyMetadata((double)1));
    public static readonly DependencyProperty TickPlacementProperty =
            DependencyProperty.Register(nameof(TickPlacement), typeof(TickPlacement), typeof(SliderThumbTwo),
            new UIPropertyMetadata(TickPlacement.None));
    /// <summary>
    /// Default null; no collection is created here.
    /// </summary>
    public static readonly DependencyProperty TicksProperty =
            DependencyProperty.Register(nameof(Ticks), typeof(DoubleCollection), typeof(SliderThumbTwo),
            new UIPropertyMetadata(null));

    /// <summary>
    /// Raised from the change callback, so handlers see the already coerced new value in
    /// e.NewValue.
    /// </summary>
    public event EventHandler<DependencyPropertyChangedEventArgs> LowerValueChanged;

    public event EventHandler<DependencyPropertyChangedEventArgs> UpperValueChanged;

    public double Minimum
    {
      get { return (double)this.GetValue(MinimumProperty); }
      set { this.SetValue(MinimumProperty, value); }
    }
    public int LowerValue
    {
      get { return (int)this.GetValue(LowerValueProperty); }
      set { this.SetValue(LowerValueProperty, value); }
    }
    private void RaiseLowerValueChangedEvent(DependencyPropertyChangedEventArgs e)
    {
      LowerValueChanged?.Invoke(this, e);
    }

    public int UpperValue
    {
      get { return (int)this.GetValue(UpperValueProperty); }
      set { this.SetValue(UpperValueProperty, value); }
    }
    private void RaiseUpperValueChangedEvent(DependencyPropertyChangedEventArgs e)
    {
      UpperValueChanged?.Invoke(this, e);
    }
    public double Maximum
    {
      get { return (double)GetValue(MaximumProperty); }
      set { this.SetValue(MaximumProperty, value); }
    }
    public bool IsSnapToTickEnabled
    {
      get { return (bool)GetValue(IsSnapToTickEnabledProperty); }
      set { this.SetValue(IsSnapToTickEnabledProperty, value); }
    }
    public double SmallChange
    {
      get { return (double)GetValue(SmallChangeProperty); }
      set { this.SetValue(SmallChangeProperty, value); }
    }
    public double LargeChange
    {
      get { return (double)GetValue(LargeChangeProperty); }
      set { this.SetValue(LargeChangeProperty, value); }
    }
    public double TickFrequency
    {
      get { return (double)GetValue(TickFrequencyProperty); }
      set { this.SetValue(TickFrequencyProperty, value); }
    }
    public TickPlacement TickPlacement
    {
      get { return (TickPlacement)GetValue(TickPlacementProperty); }
      set { this.SetValue(TickPlacementProperty, value); }
    }
    public DoubleCollection Ticks
    {
      get { return (DoubleCollection)GetValue(TicksProperty); }
      set { this.SetValue(TicksProperty, value); }
    }

    public SliderThumbTwo()
    {
      this.InitializeComponent();
    }

    private static void LowerValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((SliderThumbTwo)d).RaiseLowerValueChangedEvent(e);
    }
    /// <summary>
    /// With Minimum 10 and UpperValue 40, a request of 5 becomes 10 and a request of 55 becomes 40.
    /// Minimum is cast to int, dropping any fraction.
    /// </summary>
    private static object LowerValueCoerceValueCallback(DependencyObject target, object valueObject)
    {
      var control = (SliderThumbTwo)target;
      var newValue = (int)valueObject;
      if (newValue < control.Minimum)
        newValue = (int)control.Minimum;

      return Math.Min(newValue, control.UpperValue);
    }

    private static void UpperValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((SliderThumbTwo)d).RaiseUpperValueChangedEvent(e);
    }
    /// <summary>
    /// With Maximum 100 and LowerValue 30, a request of 120 becomes 100 and a request of 20 becomes
    /// 30.
    /// </summary>
    private static object UpperValueCoerceValueCallback(DependencyObject target, object valueObject)
    {
      var control = (SliderThumbTwo)target;
      var newValue = (int)valueObject;
      if (newValue > control.Maximum)
        newValue = (int)control.Maximum;

      return Math.Max(newValue, control.LowerValue);
    }
  }
}
