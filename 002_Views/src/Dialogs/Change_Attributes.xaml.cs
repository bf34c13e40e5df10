/*
 * Changes one rating of a player at a time by a shared amount and increment mode, so that a group
 * of players can be edited together. Each method of AdjustmentState reads one mental, personality,
 * physical or hidden attribute and passes it, with Amount and Increment, to Owner.IncrementSByte.
 * It then stores the returned value back into the same attribute. Amount, Increment and Owner are
 * read at each call, so they must be set before any method runs and stay fixed while a group is
 * processed.
 */
#pragma warning disable 1591

namespace Dialogs {
internal sealed partial class AttributeEditWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
private sealed partial class AdjustmentState {
/// <summary>
/// The old Positioning is read before the assignment in the same statement, so the new value is
/// always computed from what the player had before this call.
/// </summary>
public void AdjustPositioning(FMRTE_Framework.GameObjects.Player player) {
// Amount is narrowed to sbyte before the call. If Amount has a wider integer type, a value outside
// -128 to 127 does not keep its value under an unchecked cast; for example, 200 becomes -56.
player.MentalAttributes.Positioning =
Owner.IncrementSByte(player.MentalAttributes.Positioning, (sbyte) Amount, Increment);
}
/// <summary>
/// Each method changes only the attribute in its name, so calling the same method twice on one
/// player applies the amount twice.
/// </summary>
public void AdjustTeamwork(FMRTE_Framework.GameObjects.Player player) {
player.MentalAttributes.Teamwork =
Owner.IncrementSByte(player.MentalAttributes.Teamwork, (sbyte) Amount, Increment);
}
public void AdjustWorkrate(FMRTE_Framework.GameObjects.Player player) {
player.MentalAttributes.Workrate =
Owner.IncrementSByte(player.MentalAttributes.Workrate, (sbyte) Amount, Increment);
}
/// <summary>
/// Personality attributes use the same read, increment and write-back steps as the mental ones
/// above; only the group object reached through Player differs.
/// </summary>
public void AdjustAdaptability(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Adaptability =
Owner.IncrementSByte(player.PersonalityAttributes.Adaptability, (sbyte) Amount, Increment);
}
public void AdjustAmbition(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Ambition =
Owner.IncrementSByte(player.PersonalityAttributes.Ambition, (sbyte) Amount, Increment);
}
public void AdjustControversy(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Controversy =
Owner.IncrementSByte(player.PersonalityAttributes.Controversy, (sbyte) Amount, Increment);
}
public void AdjustLoyalty(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Loyalty =
Owner.IncrementSByte(player.PersonalityAttributes.Loyalty, (sbyte) Amount, Increment);
}
public void AdjustPressure(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Pressure =
Owner.IncrementSByte(player.PersonalityAttributes.Pressure, (sbyte) Amount, Increment);
}
public void AdjustProfessional(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Professional =
Owner.IncrementSByte(player.PersonalityAttributes.Professional, (sbyte) Amount, Increment);
}
public void AdjustSportsmanship(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Sportsmanship =
Owner.IncrementSByte(player.PersonalityAttributes.Sportsmanship, (sbyte) Amount, Increment);
}
public void AdjustTemperament(FMRTE_Framework.GameObjects.Player player) {
player.PersonalityAttributes.Temperament =
Owner.IncrementSByte(player.PersonalityAttributes.Temperament, (sbyte) Amount, Increment);
}
/// <summary>
/// Physical attributes start here, again with one attribute per method and the same Amount and
/// Increment shared by all.
/// </summary>
public void AdjustAcceleration(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Acceleration =
Owner.IncrementSByte(player.PhysicalAttributes.Acceleration, (sbyte) Amount, Increment);
}
public void AdjustAgility(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Agility =
Owner.IncrementSByte(player.PhysicalAttributes.Agility, (sbyte) Amount, Increment);
}
public void AdjustBalance(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Balance =
Owner.IncrementSByte(player.PhysicalAttributes.Balance, (sbyte) Amount, Increment);
}
public void AdjustJumping(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Jumping =
Owner.IncrementSByte(player.PhysicalAttributes.Jumping, (sbyte) Amount, Increment);
}
/// <summary>
/// LeftFoot and RightFoot are changed by separate methods, so raising both feet needs both methods
/// to run.
/// </summary>
public void AdjustLeftFoot(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.LeftFoot =
Owner.IncrementSByte(player.PhysicalAttributes.LeftFoot, (sbyte) Amount, Increment);
}
public void AdjustRightFoot(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.RightFoot =
Owner.IncrementSByte(player.PhysicalAttributes.RightFoot, (sbyte) Amount, Increment);
}
public void AdjustNaturalFitness(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.NaturalFitness =
Owner.IncrementSByte(player.PhysicalAttributes.NaturalFitness, (sbyte) Amount, Increment);
}
public void AdjustPace(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Pace =
Owner.IncrementSByte(player.PhysicalAttributes.Pace, (sbyte) Amount, Increment);
}
public void AdjustStamina(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Stamina =
Owner.IncrementSByte(player.PhysicalAttributes.Stamina, (sbyte) Amount, Increment);
}
public void AdjustStrength(FMRTE_Framework.GameObjects.Player player) {
player.PhysicalAttributes.Strength =
Owner.IncrementSByte(player.PhysicalAttributes.Strength, (sbyte) Amount, Increment);
}
/// <summary>
/// Hidden attributes are changed through HiddenAttributes in the same way as the other groups.
/// </summary>
public void AdjustConsistency(FMRTE_Framework.GameObjects.Player player) {
player.HiddenAttributes.Consistency =
Owner.IncrementSByte(player.HiddenAttributes.Consistency, (sbyte) Amount, Increment);
}
public void AdjustDirtiness(FMRTE_Framework.GameObjects.Player player) {
player.HiddenAttributes.Dirtiness =
Owner.IncrementSByte(player.HiddenAttributes.Dirtiness, (sbyte) Amount, Increment);
}
public void AdjustImportantMatches(FMRTE_Framework.GameObjects.Player player) {
player.HiddenAttributes.ImportantMatches =
Owner.IncrementSByte(player.HiddenAttributes.ImportantMatches, (sbyte) Amount, Increment);
}
/// <summary>
/// Reads and writes the InjuryProness property, so this method's name and the property's name
/// differ.
/// </summary>
public void AdjustInjuryProneness(FMRTE_Framework.GameObjects.Player player) {
player.HiddenAttributes.InjuryProness =
Owner.IncrementSByte(player.HiddenAttributes.InjuryProness, (sbyte) Amount, Increment);
}
}
}
}
#pragma warning restore 1591
