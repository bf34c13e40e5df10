using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FMRTE_Framework.GameObjects;

namespace Fmrte.Mvvm.ViewModels.Teams
{
    /// <summary>
    /// The staff of a club or a nation (its directors, coaches and physiotherapists), and the ones
    /// the user picked among them.
    /// </summary>
    internal sealed class StaffMembersViewModel : ViewModel
    {
        public StaffMembersViewModel(AbstractClub owner)
        {
            StaffAdvanced = owner;
        }

        /// <summary>
        /// The club or nation whose staff the list shows.
        /// </summary>
        public AbstractClub StaffAdvanced { get; }

        public ObservableCollection<Staff> Members { get; } = new ObservableCollection<Staff>();

        public List<Staff> SelectedStaff { get; set; }

        /// <summary>
        /// The view that shows the list attaches it: the owner's staff are read from the loaded game.
        /// </summary>
        public void AttachEvents()
        {
            Members.Clear();
            if (StaffAdvanced == null)
            {
                return;
            }
            foreach (Staff member in StaffAdvanced.ManDirectors.Concat(StaffAdvanced.Coaches).Concat(StaffAdvanced.Physio))
            {
                Members.Add(member);
            }
        }

        /// <summary>
        /// A view that is no longer shown detaches the list, which then holds no staff.
        /// </summary>
        public void DetachEvents() => Members.Clear();
    }
}
