using System;
using System.Windows.Controls;

namespace FMRTE.Pages.Patterns
{
	public partial class PatternPage2 : UserControl, Abb
	{
		public PatternPage2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both accessors throw, so attaching or detaching a handler through Abb always fails.
		/// </summary>
		event EventHandler Abb.Aa
		{
			add
			{
				throw nf.g();
			}
			remove
			{
				throw nf.g();
			}
		}

		object Abb.pm
		{
			get
			{
				return bth.g(this);
			}
			set
			{
				dv.g(this, value);
			}
		}
	}
}
