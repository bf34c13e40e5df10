/*
 * Holds a named tactic as an array of player positions and scores a chosen line-up against it,
 * with the name and positions serialized to XML. BestTeam pairs a player key with an index into
 * that position array. calculateTotal and GetPlayerRating both resolve each entry's position
 * through GetPosition, then average or return the rating for that position. BestTeam is excluded
 * from XML, so it must be filled in code before either score means anything.
 */
using FMRTE_Framework.GameObjects;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("Tatic")]
    public class Formation
    {
        private string _taticName;
        [XmlElement("Name")]
        public string TaticName
        {
            get { return _taticName; }
            set { _taticName = value; }
        }

        /// <summary>
        /// The default layout has 11 slots, so BestTeam values from 0 to 10 are valid indices into
        /// it.
        /// </summary>
        private EnumPlayerPositions[] _formationPositions =
            { EnumPlayerPositions.GK,
                EnumPlayerPositions.DR, 
                EnumPlayerPositions.DC,
                EnumPlayerPositions.DC,
                EnumPlayerPositions.DMC,
                EnumPlayerPositions.DMC,
                EnumPlayerPositions.MC,
                EnumPlayerPositions.MC,
                EnumPlayerPositions.FS,
                EnumPlayerPositions.FS,
                EnumPlayerPositions.DL 
            };

        [XmlElement("Positions")]
        public EnumPlayerPositions[] FormationPositions
        {
            get { return _formationPositions; }
            set { _formationPositions = value; }
        }

        /// <summary>
        /// An index outside the array throws IndexOutOfRangeException.
        /// </summary>
        public EnumPlayerPositions GetPosition(int index)
        {
            return _formationPositions[index];
        }

        /// <summary>
        /// Collects every numeric value from GK up to and including AMC by incrementing the enum
        /// value, independent of what FormationPositions holds.
        /// </summary>
        public List<short> GetFormationPositions()
        {
            List<short> _positions = new List<short>();

            short _position = (short)EnumPlayerPositions.GK;
            while (_position <= (short)EnumPlayerPositions.AMC)
            {
                _positions.Add(_position);

                _position++;
            }

            return _positions;
        }

        [XmlIgnore]
        private List<KeyValuePair<uint, short>> _bestTeam = new List<KeyValuePair<uint, short>>();

        [XmlIgnore]
        public List<KeyValuePair<uint, short>> BestTeam
        {
            get { return _bestTeam; }
            set { _bestTeam = value; }
        }

        /// <summary>
        /// Each BestTeam entry adds the rating from that player's list whose ActualBestPos matches
        /// the entry's slot position, and the sum is always divided by 11: 11 entries summing 165
        /// give 15.0, while 10 entries summing 150 give about 13.6. A player key absent from
        /// PlayersRatings throws KeyNotFoundException.
        /// </summary>
        public double calculateTotal(Dictionary<uint, List<PlayerPositionalRating>> PlayersRatings)
        {
            double _total = 0.0;

            int _order = 1;

            foreach (KeyValuePair<uint, short> _keyPair in _bestTeam)
            {
                Player _player = new Player(_keyPair.Key);

                _total += PlayersRatings[_keyPair.Key].Find(c => c.ActualBestPos == this.GetPosition(_keyPair.Value)).ActualRating;
                _order++;
            }//foreach (KeyValuePair<uint, short> _keyPair in _bestTeam)

            return _total / 11; //11 players
        }

        /// <summary>
        /// Uses Player.PositionRate for the entry whose slot equals index; if several entries share
        /// that slot the last one wins, and 0.0 is returned when none does.
        /// </summary>
        public double GetPlayerRating(short index)
        {

            double _total = 0.0;

            foreach (KeyValuePair<uint, short> _keyPair in _bestTeam)
            {
                if (_keyPair.Value == index)
                {
                    Player _player = new Player(_keyPair.Key);

                    _total = _player.PositionRate(this.GetPosition(_keyPair.Value)).ActualRating;
                }
            }//foreach (KeyValuePair<uint, short> _keyPair in _bestTeam)

            return _total;
        }

        public void PrintTeam()
        {
            foreach (KeyValuePair<uint, short> _keyPair in _bestTeam)
            {
                Player _player = new Player(_keyPair.Key);
            }//foreach (KeyValuePair<uint, short> _keyPair in _bestTeam)
        }

        #region overrided

        /// <summary>
        /// Returns the tactic name, which is null until TaticName is set.
        /// </summary>
        public override string ToString()
        {
            return this.TaticName;
        }

        #endregion overrided
    }// class Formation
}//namespace FMRTE_Framework.Scouting
