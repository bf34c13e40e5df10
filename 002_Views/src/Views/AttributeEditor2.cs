/*
 * A base editor control whose virtual members are empty defaults for subclasses to override. The
 * increase and decrease commands are created on first read and call those virtual methods. The
 * static helpers hand SelfHolder119.p an action (AdjustValue or AssignText), a number and optional
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Norvatec.Framework.IO;
using Fmrte.Mvvm;

namespace Views;

internal class AttributeEditor2 : UserControl
{
    private ICommand _increaseAttributesCommand;

    private ICommand _decreaseAttributesCommand;

    /// <summary>
    /// This field hides UserControl.IsEnabled, so code holding the control as a UserControl still
    /// reads the base property.
    /// </summary>
    internal new bool IsEnabled;

    internal virtual int AttributeCount
    {
        get
        {
            return -1;
        }
    }

    public AttributeEditor2()
    {
        IsEnabled = false;
    }

    public virtual void SetAddressValue(Address address, object value)
    {
    }

    public virtual string Save()
    {
        return "";
    }

    /// <summary>
    /// Called when the page's tab lets its object go; a page drops what it holds.
    /// </summary>
    public virtual void UnloadPage()
    {
    }

    /// <summary>
    /// Any exception is passed to ErrorRouter and ErrorLogger and is not rethrown.
    /// </summary>
    public virtual void Clear()
    {
        try
        {
            SelfHolder109.p(this, SelfHolder108.p(this));
            SelfHolder110.p(this, null);
            return;
        }
        catch (Exception exc)
        {
            ErrorRouter.p(SelfHolder093.p(), exc);
            ErrorLogger.p(exc);
            return;
        }
    }

    /// <summary>
    /// Built on the first read, then the same instance is returned on every later read.
    /// </summary>
    public ICommand IncreaseAttributesCommand => _increaseAttributesCommand ?? (_increaseAttributesCommand = new RelayCommand(IncreaseAttributes, true));

    public ICommand DecreaseAttributesCommand => _decreaseAttributesCommand ?? (_decreaseAttributesCommand = new RelayCommand(DecreaseAttributes, true));

    public virtual void IncreaseAttributes(object parameter)
    {
    }

    public virtual void DecreaseAttributes(object parameter)
    {
    }

    /// <summary>
    /// dir reaches AssignText as the number written into the box, with no range check.
    /// </summary>
    internal static void SetAttributes(DependencyObject obj, int dir, IEnumerable<string> keys = null)
    {
        SelfHolder119.p(obj, AssignText, dir, keys);
    }

    internal static void IncrementAttributes(DependencyObject obj, IEnumerable<string> keys = null)
    {
        SelfHolder119.p(obj, AdjustValue, 1, keys);
    }

    internal static void DecrementAttributes(DependencyObject obj, IEnumerable<string> keys = null)
    {
        SelfHolder119.p(obj, AdjustValue, -1, keys);
    }

    /// <summary>
    /// Only handles a RangeTextBox whose text converts to an int; anything else returns without a
    /// change.
    /// </summary>
    private static Action<DependencyObject, int> AdjustValue = (obj, delta) =>
    {
        RangeTextBox box = obj as RangeTextBox;
        if (box == null)
        {
            return;
        }

        int value = 0;
        if (!Converter.p(Accessor.p(box), ref value))
        {
            return;
        }

        // When the upper bound exceeds ArrayTable.GetInt(42), the step is multiplied by
        // ArrayTable.GetInt(10).
        if (SelfHolder128.p(box) > ArrayTable.GetInt(42))
        {
            delta *= ArrayTable.GetInt(10);
        }

        value += delta;
        if (value >= SelfHolder129.p(box) && value <= SelfHolder128.p(box))
        {
            TextBoxHelper.p(box, SelfHolder081.p(ref value));
            return;
        }

        // If the result leaves the range, it clamps to the bound in the step's direction. For
        // example, with bounds 0..20, a value of 20 plus 1 gives 21, so 20 is written.
        int limit = delta > 0 ? SelfHolder128.p(box) : SelfHolder129.p(box);
        TextBoxHelper.p(box, SelfHolder081.p(ref limit));
    };

    /// <summary>
    /// Writes the number into any TextBox and ignores other objects.
    /// </summary>
    private static Action<DependencyObject, int> AssignText = (obj, number) =>
    {
        TextBox box = obj as TextBox;
        if (box == null)
        {
            return;
        }

        TextBoxHelper.p(box, SelfHolder081.p(ref number));
    };
}
