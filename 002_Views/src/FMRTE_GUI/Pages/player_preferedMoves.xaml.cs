/*
 * Edits a player's preferred moves as checkboxes, each standing for one bit of a 64-bit value.
 * load rebuilds the checkboxes, creates a fresh Player or PlayerStaff for the address and ticks
 * the boxes from its PreferedMoves bits. save packs the ticked boxes back into a long and writes
 * it to that object, while select-all and clear change only the ticks.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using System;
using System.Collections;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FMRTE_GUI.Pages
{
	/// <summary>
	/// Interaction logic for player_preferedMoves.xaml
	/// </summary>
    partial class player_preferedMoves : basePage
	{
        public player_preferedMoves()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created by load and used by save, so load must run first.
        /// </summary>
        Player currentP;
        
        public override void load(int ptr)
        {
	        fillCombos();
	        // The cached list only decides the type. A matching PlayerStaff entry gives
	        // PlayerStaff; any other match, or no match at all, gives Player.
	        if (!(ObjectManager.Players.Find(p => p.MemoryAddress == ptr) is PlayerStaff))
	        {
		        currentP = new Player(ptr);
	        }
	        else
	        {
		        currentP = new PlayerStaff(ptr);
	        }
	        setPPMValue(currentP.PreferedMoves);
        }

        public override string save()
        {
			currentP.PreferedMoves = getPPMsCksValue();
			 return mainFrm.getString("msg_playerMoveRelationSaved");
        }

		void fillCombos()
		{
			SolidColorBrush brushes = Application.Current.TryFindResource("defTextColour") as SolidColorBrush;
			listPPM.Items.Clear();
			// Tag holds the 1-based bit number that setPPMValue and getPPMsCksValue read. These
			// two loops produce tags 1 to 48 and 51 to 53.
			for (int i = 1; i <= 48; i++)
			{
				var checkBox = new CheckBox();
				if (brushes != null) 
					checkBox.Foreground = brushes;
				checkBox.Tag = i;
				checkBox.Content = mainFrm.getString("relation_move" + i + "_ppm", i.ToString());
				listPPM.Items.Add(checkBox);
			}

			for (int i = 49 + 2; i <= 53; i++)
			{
				var checkBox = new CheckBox();
				if (brushes != null) 
					checkBox.Foreground = brushes;
				checkBox.Tag = i;
				checkBox.Content = mainFrm.getString("relation_move" + i + "_ppm", i.ToString());
				listPPM.Items.Add(checkBox);
			}
		}
		
        public void setPPMValue(long val)
		{
			// On a little-endian machine, BitArray counts bits from the lowest bit of the lowest
			// byte, so tag n reads bits[n-1]. For example, val 5 (binary 101) ticks tags 1 and 3.
			byte[] data = BitConverter.GetBytes(val);
			BitArray bits = new BitArray(data);
			for (int i = 0; i < listPPM.Items.Count; i++)
			{
				CheckBox checkBox = (CheckBox)listPPM.Items[i];
				int pos = (int)checkBox.Tag;
				if (bits[pos-1])
				{
					checkBox.IsChecked = true;
				}
				else
				{
					checkBox.IsChecked = false; 
				}                
			}
		}
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;
        }

        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;
        }
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < listPPM.Items.Count; i++)
            {
                ((CheckBox)listPPM.Items[i]).IsChecked = true;
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < listPPM.Items.Count; i++)
            {
                ((CheckBox)listPPM.Items[i]).IsChecked = false;
            }
        }
        public long getPPMsCksValue()
        {
            // All 64 bits start false and only bits that have a checkbox are set, so bits without
            // one, such as 49 and 50, are saved as zero.
            bool[] data = new bool[8 * 8];
			for (int i = 0; i < data.Length; i++)
            {
				data[i] = false; 
            }


            for (int i = 0; i < listPPM.Items.Count; i++)
            {
				CheckBox checkBox = (CheckBox)listPPM.Items[i];
                int pos = (int)checkBox.Tag;
                data[pos - 1] = checkBox.IsChecked.Value;
            }


            BitArray bits = new BitArray(data);
            // The packing uses the same bit order as setPPMValue, so tags 1 and 3 ticked give back
            // 5.
            return BitConverter.ToInt64(BitArrayToByteArray(bits), 0);
        }

        private byte[] BitArrayToByteArray(BitArray bits)
        {
            // Rounds up to whole bytes. The 64 bits from getPPMsCksValue give exactly the 8 bytes
            // that ToInt64 reads.
            int numBytes = bits.Length / 8;
            if (bits.Length % 8 > 0) numBytes++;

            byte[] bytes = new byte[numBytes];
            byte curByte = 0; byte byteVal = 1;
            int byteNum = 0;
            for (int bitNum = 0; bitNum < bits.Length; bitNum++)
            {
                // byteVal steps through 1, 2, 4 up to 128, so bit k of each group of eight adds
                // 2^k; for example, bits 0 and 2 make 5. Each byte is stored after its eighth bit,
                // and then the counters reset.
                if (bits[bitNum])
                {
                    curByte += byteVal;
                }
                if (0 == (bitNum + 1) % 8)
                {
                    bytes[byteNum] = curByte;
                    byteNum++;
                    curByte = 0; byteVal = 1;
                }
                else
                {
                    byteVal *= 2;
                }
            }
            return bytes;
        }
    }
}
