using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using Norvatec.Windows.Wpf.Windows;

namespace Views;

/// <summary>
///     Interaction logic for MediaPageEditor.xaml
/// </summary>
internal partial class MediaPageEditor : AttributeEditor2, IPageHost, ISavablePage
{
    /// <summary>
    /// Set only by LoadPage; SavePageChanges returns early and writes nothing while it is still
    /// null.
    /// </summary>
    private MediaSource _mediaSource;
    private MainWindow _parentWindow;

    public MediaPageEditor()
    {
        InitializeComponent();
        // Kept so GridLinkedMedia_Click can open a linked object's details in the main window.
        _parentWindow = MainWindow.GetInstance();
    }

    public void LoadPage(BaseObject baseObject, params object[] args)
    {
        _mediaSource = baseObject as MediaSource;
        // The combo boxes are filled first because SelectedValue is matched against the Key of
        // items already in each list. The args parameter is not read.
        LoadCollections();
        txtName.Text = _mediaSource.Name;
        cmbStyle.SelectedValue = _mediaSource.Style;
        cmbPeriod.SelectedValue = _mediaSource.Period;
        cmbScope.SelectedValue = _mediaSource.Scope;
        txtTitle.Text = _mediaSource.Name;
        txtFileName.Text = _mediaSource.URL;
        lstTypes.ItemsSource = _mediaSource.Types;
        // Only the links that are set are listed, so a source with no region gives a list of two
        // items: city and continent.
        lstLinkedMedia.ItemsSource = new BaseObject[] { _mediaSource.City, _mediaSource.LocalRegion, _mediaSource.Continent }.Where(linked => linked != null).ToList();
    }

    /// <summary>
    /// Only the three combo box choices are written back; the name, title, file name and type list
    /// are shown but not saved. The method always returns null.
    /// </summary>
    public string SavePageChanges()
    {
        if (_mediaSource == null) return null;

        // This throws before any field is touched, so a source without a memory address is left
        // unchanged.
        ValidadeObject();

        // A SelectedIndex of -1 means nothing is chosen, and the stored value is kept.
        if (cmbStyle.SelectedIndex >= 0)
            _mediaSource.Style = (MediaStyle)cmbStyle.SelectedValue;

        if (cmbScope.SelectedIndex >= 0)
            _mediaSource.Scope = (MediaScope)cmbScope.SelectedValue;

        if (cmbPeriod.SelectedIndex >= 0)
            _mediaSource.Period = (MediaPeriod)cmbPeriod.SelectedValue;

        return null;
    }

    #region Functions

    /// <summary>
    /// Each combo box gets one pair per enum value, with the value as the key and its description
    /// as the shown text.
    /// </summary>
    private void LoadCollections()
    {
        // Clearing first stops repeated LoadPage calls from adding the same items twice.
        cmbPeriod.Items.Clear();
        foreach (MediaPeriod e in typeof(MediaPeriod).GetEnumValues())
            cmbPeriod.Items.Add(new KeyValuePair<MediaPeriod, string>(e,
                MediaMethodsExtension.GetDescription(e.ToString())));
        cmbPeriod.DisplayMemberPath = "Value";
        cmbPeriod.SelectedValuePath = "Key";

        cmbScope.Items.Clear();
        foreach (MediaScope e in typeof(MediaScope).GetEnumValues())
            cmbScope.Items.Add(new KeyValuePair<MediaScope, string>(e,
                MediaMethodsExtension.GetDescription(e.ToString())));
        cmbScope.DisplayMemberPath = "Value";
        cmbScope.SelectedValuePath = "Key";

        cmbStyle.Items.Clear();
        foreach (MediaStyle e in typeof(MediaStyle).GetEnumValues())
            cmbStyle.Items.Add(new KeyValuePair<MediaStyle, string>(e,
                MediaMethodsExtension.GetDescription(e.ToString())));
        cmbStyle.DisplayMemberPath = "Value";
        cmbStyle.SelectedValuePath = "Key";
    }


    private void GridLinkedMedia_Click(object sender, RoutedEventArgs e)
    {
        // Only buttons whose DataContext is a linked BaseObject open details; any other sender is
        // ignored.
        if (sender is not Button parent) return;
        if (parent.DataContext is not BaseObject baseObject) return;
        _parentWindow.ShowObjectDetails(baseObject, true);
    }

    /// <summary>
    /// The media source must still be a record of the loaded game before its fields are written.
    /// </summary>
    private void ValidadeObject()
    {
        if (_mediaSource.MemoryAddress == 0)
        {
            // The exception message holds only the type name.
            throw new System.InvalidOperationException(nameof(MediaSource));
        }
    }

    #endregion
}
