namespace FMRTE_Framework.Converters
{
	using System;
	using FMRTE_Framework.GameObjects;

	/// <summary>
	/// Converts the dates.
	/// </summary>
	class DateConverter
	{
        #region Public Methods

		/// <summary>
		/// Calculates the month and day from a year and a day offset in that year.
		/// </summary>
		public static void dataCalculation(int ano, int diaMes, out int mes, out int dia)
		{
			int tempMes = 0;
			int tempDia = 0;

			// The outputs are zeroed before the try block, so an invalid year or an offset outside
			// the DateTime range leaves month and day at 0 instead of throwing.
			dia = tempDia;
			mes = tempMes;

			try
			{
				DateTime tempDate = new DateTime(ano, 1, 1);
				// The offset is zero-based: 0 gives 1 January and 31 gives 1 February.
				DateTime tempDate2 = tempDate.AddDays(diaMes);

				mes = tempDate2.Month;
				dia = tempDate2.Day;
			}
			catch (Exception)
			{
			}
		}

        #endregion // Public Methods
	}
}
