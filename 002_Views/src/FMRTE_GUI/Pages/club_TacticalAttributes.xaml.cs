/*
 * Edits the tactical attributes of either a nation or a club, chosen by the pointer passed to
 * load. load picks the object first. It then fills the four formation combos, selects their stored
 * values and binds the text boxes to the same object. save writes the combo selections back and
 * passes the page to Common.SaveFields. In both methods an exception is logged through
 * mainFrm.createErrorLog, and an error box is queued on the dispatcher.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;

namespace FMRTE_GUI.Pages
{
  internal partial class club_TacticalAttributes : basePage
  {
      public club_TacticalAttributes()
      {
          InitializeComponent();
      }

    /// <summary>
    /// Holds the nation's or club's attributes that load found. It stays null until a load
    /// succeeds, and save checks for that null.
    /// </summary>
    private TacticalAttributes currentObj;

    public override void load(int ptr)
    {
      try
      {
        // Find returns null when no nation has this address, so any other pointer, such as one not
        // in Countries, is treated as a club.
        Nation nation = ObjectManager.Countries.Find(p => p.MemoryAddress == ptr);
        Club club;
        if (nation == null)
        {
          club = new Club(ptr);
          this.currentObj = club.TacticalAttributes;
        }
        else
          this.currentObj = nation.TacticalAttributes;
        // The combos must be filled before SelectedValue is set, because SelectedValue is matched
        // against the items' Key through SelectedValuePath. With no items yet there would be no
        // match and nothing would be selected.
        this.fillCombos();
        this.cmbPreferredFormation.SelectedValue = currentObj.PreferredFormation;
        this.cmbAttFormation.SelectedValue = currentObj.AttackingFormation;
        this.cmbDefFormation.SelectedValue = currentObj.DefensiveFormation;
        this.cmbSecondPreferredFormation.SelectedValue = currentObj.SecondPreferredFormation;
        // Each text box gets its own DataContext and a binding to a property of currentObj. With
        // the Explicit trigger, typed text reaches currentObj only when UpdateSource is called on
        // the binding expression. save does not do that itself, so the text boxes are left to
        // Common.SaveFields.
        this.txtAttacking.DataContext = currentObj;
        this.txtAttacking.SetBinding(TextBox.TextProperty, new Binding("Attacking")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtDepth.DataContext = currentObj;
        this.txtDepth.SetBinding(TextBox.TextProperty, new Binding("Depth")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtDirectness.DataContext = currentObj;
        this.txtDirectness.SetBinding(TextBox.TextProperty, new Binding("Directness")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtFlamboyancy.DataContext = currentObj;
        this.txtFlamboyancy.SetBinding(TextBox.TextProperty, new Binding("Flamboyancy")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtFlexibility.DataContext = currentObj;
        this.txtFlexibility.SetBinding(TextBox.TextProperty, new Binding("Flexibility")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtFreeRoles.DataContext = currentObj;
        this.txtFreeRoles.SetBinding(TextBox.TextProperty, new Binding("FreeRoles")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtMarking.DataContext = currentObj;
        this.txtMarking.SetBinding(TextBox.TextProperty, new Binding("Marking")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtOffside.DataContext = currentObj;
        this.txtOffside.SetBinding(TextBox.TextProperty, new Binding("Offside")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtPassing.DataContext = currentObj;
        this.txtPassing.SetBinding(TextBox.TextProperty, new Binding("Passing")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtSittingBack.DataContext = currentObj;
        this.txtSittingBack.SetBinding(TextBox.TextProperty, new Binding("SittingBack")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtTempo.DataContext = currentObj;
        this.txtTempo.SetBinding(TextBox.TextProperty, new Binding("Tempo")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtUseOfPlaymaker.DataContext = currentObj;
        this.txtUseOfPlaymaker.SetBinding(TextBox.TextProperty, new Binding("UseOfPlaymaker")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
        this.txtWidth.DataContext = currentObj;
        this.txtWidth.SetBinding(TextBox.TextProperty, new Binding("Width")
        {
          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
        });
      }
      catch (Exception ex)
      {
        // BeginInvoke queues the message box instead of waiting for it. The error log below is
        // therefore written at once, not after the user closes the box.
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(param0 =>
        {
            MessageBox.Show("An error has ocurred while processing your request. Please check the error log for further details.", "FMRTE - Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            return null;
        }), null);
        mainFrm.createErrorLog(ex);
      }
    }

    public override string save()
    {
      try
      {
        // Without a prior load, currentObj is null. Nothing is written and the method falls
        // through to return an empty string.
        bool flag = this.currentObj != null;
        if (flag)
        {
          // A combo with no selection is skipped, so the object keeps its old formation. Each
          // selected value is the boxed byte Key of a KeyValuePair<byte, string>, which is why the
          // direct byte cast unboxes cleanly.
          flag = this.cmbPreferredFormation.SelectedValue != null;
          if (flag)
            this.currentObj.PreferredFormation = (byte) this.cmbPreferredFormation.SelectedValue;
          flag = this.cmbAttFormation.SelectedValue != null;
          if (flag)
            this.currentObj.AttackingFormation = (byte) this.cmbAttFormation.SelectedValue;
          flag = this.cmbDefFormation.SelectedValue != null;
          if (flag)
            this.currentObj.DefensiveFormation = (byte) this.cmbDefFormation.SelectedValue;
          flag = this.cmbSecondPreferredFormation.SelectedValue != null;
          if (flag)
            this.currentObj.SecondPreferredFormation = (byte) this.cmbSecondPreferredFormation.SelectedValue;
          Common.SaveFields(0, this);
          // The success text is looked up through mainFrm.getString. Callers get an empty string
          // instead when nothing was loaded or an exception occurred.
          return mainFrm.getString("The data was saved successfully.");
        }
      }
      catch (Exception ex)
      {
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(param0 =>
        {
            MessageBox.Show("An error has ocurred while processing your request. Please check the error log for further details.", "FMRTE - Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            return null;
        }), null);
        mainFrm.createErrorLog(ex);
      }
      return string.Empty;
    }

    private void fillCombos()
    {
      // Clearing first keeps a repeated load from appending a second set of entries.
      this.cmbPreferredFormation.Items.Clear();
      this.cmbAttFormation.Items.Clear();
      this.cmbDefFormation.Items.Clear();
      this.cmbSecondPreferredFormation.Items.Clear();
      // The loop runs from 0 to 35 inclusive, giving 36 entries per combo. The display text comes
      // from the keys "formation_0" through "formation_35", so key 7 looks up "formation_7".
      for (byte key = 0; key <= 35; ++key)
      {
        string str = mainFrm.getString(string.Format("{0}{1}", "formation_", key));
        this.cmbPreferredFormation.Items.Add(new KeyValuePair<byte, string>(key, str));
        this.cmbAttFormation.Items.Add(new KeyValuePair<byte, string>(key, str));
        this.cmbDefFormation.Items.Add(new KeyValuePair<byte, string>(key, str));
        this.cmbSecondPreferredFormation.Items.Add(new KeyValuePair<byte, string>(key, str));
      }
      // The combos show the pair's Value but select by its Key, so SelectedValue reads and writes
      // the byte stored on currentObj.
      this.cmbPreferredFormation.DisplayMemberPath = "Value";
      this.cmbAttFormation.DisplayMemberPath = "Value";
      this.cmbDefFormation.DisplayMemberPath = "Value";
      this.cmbSecondPreferredFormation.DisplayMemberPath = "Value";
      this.cmbPreferredFormation.SelectedValuePath = "Key";
      this.cmbAttFormation.SelectedValuePath = "Key";
      this.cmbDefFormation.SelectedValuePath = "Key";
      this.cmbSecondPreferredFormation.SelectedValuePath = "Key";
    }
  }
}
