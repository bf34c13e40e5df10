/*
 * Small nested helpers each act on one game object: one recomputes a player's hidden versatility
 * through the owner window's signed-byte step helper, one gives a player a stored nation, and one
 * gives a club the game's nation whose name is the expected name.
 */
#pragma warning disable
namespace Dialogs {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    internal partial class AttributeEditWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        private sealed partial class AdjustmentState {
            public void ApplyVersatility(FMRTE_Framework.GameObjects.Player a) {
                // Amount is narrowed to sbyte before the call, and the last argument is passed as
                // a null int?.
                a.HiddenAttributes.Versatility = this.Owner.IncrementSByte(a.HiddenAttributes.Versatility, ((sbyte)(this.Amount)), this.Increment, default(int?));
            }
        }
        
        private sealed class ClubNameChange {
            public string ExpectedNation;
            
            public void CheckNation(FMRTE_Framework.GameObjects.Club a) {
                a.Nation = FMRTE_Framework.DataManagment.ObjectManager.Countries.Find(n => string.Equals(n.Name, this.ExpectedNation));
            }
        }
        
        private sealed class NationAssigner {
            public AttributeEditWindow.PlayerAttributeUpdater Parent;
            
            /// <summary>
            /// Set this before calling AssignNation, since that method copies this field onto each
            /// player.
            /// </summary>
            public FMRTE_Framework.GameObjects.Nation TargetNation;
            
            public void AssignNation(FMRTE_Framework.GameObjects.Player a) {
                a.Nation = this.TargetNation;
            }
        }
    }
}
