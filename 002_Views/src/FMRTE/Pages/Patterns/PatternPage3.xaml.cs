using System;
using System.Windows.Controls;

namespace FMRTE.Pages.Patterns
{
	public partial class PatternPage3 : UserControl, IView
	{
		public PatternPage3()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both accessors throw, so attaching or detaching a handler through IView always fails.
		/// </summary>
		event EventHandler IView.Closed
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

		object IView.ViewModel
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
