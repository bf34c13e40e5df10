/*
 * Holds a scout's eight personality scores as short values and derives two weighted totals from
 * them. Field initializers run before the constructor body, so the scores and weightModifier are
 * already set when the constructor calls the two metric methods. Each method walks the public
 * properties by reflection and sums weighted scores that lie above or below a threshold.
 */
namespace FMRTE.GameClasses
{

	/// <summary>
	/// These constitute the personality attributes of the scout.
	/// </summary>
	internal sealed class ScoutPersonalityAttributes
	{
		short resourcefulness = (short)ConstantPool.GetInt32(17064);
		short adaptability = (short)ConstantPool.GetInt32(17068);
		short assertiveness = (short)ConstantPool.GetInt32(17072);
		short observationalAbility = (short)ConstantPool.GetInt32(17076);
		short conscientiousness = (short)ConstantPool.GetInt32(17080);
		short positivity = (short)ConstantPool.GetInt32(17084);
		short tenacity = (short)ConstantPool.GetInt32(17088);
		short communication = (short)ConstantPool.GetInt32(17092);

		/// <summary>
		/// The constructor replaces this pool-loaded value. It is not refreshed when a score setter
		/// runs later, so callers must call getMaxProbabilityMetric again after changing scores.
		/// </summary>
		public double maxWeightedAttribute = ConstantPool.GetDouble(17096);

		public double minWeightedAttribute = ConstantPool.GetDouble(17104);
		public byte weightModifier = (byte)ConstantPool.GetInt32(17112);

		public ScoutPersonalityAttributes()
		{
			maxWeightedAttribute = getMaxProbabilityMetric();
			minWeightedAttribute = getMinProbabilityMetric();
		}

		public short resourcefulnesss
		{
			get
			{
				return resourcefulness;
			}

			set
			{
				resourcefulness = value;
			}
		}

		public short adaptabilityy
		{
			get
			{
				return adaptability;
			}

			set
			{
				adaptability = value;
			}
		}

		public short assertivenesss
		{
			get
			{
				return assertiveness;
			}

			set
			{
				assertiveness = value;
			}
		}

		public short observationalAbilityy
		{
			get
			{
				return observationalAbility;
			}

			set
			{
				observationalAbility = value;
			}
		}

		public short conscientiousnesss
		{
			get
			{
				return conscientiousness;
			}

			set
			{
				conscientiousness = value;
			}
		}

		public short positivityy
		{
			get
			{
				return positivity;
			}

			set
			{
				positivity = value;
			}
		}

		public short tenacityy
		{
			get
			{
				return tenacity;
			}

			set
			{
				tenacity = value;
			}
		}

		public short communicationn
		{
			get
			{
				return communication;
			}

			set
			{
				communication = value;
			}
		}

		public double getMaxProbabilityMetric()
		{
			double maxProbability = ConstantPool.GetDouble(17024);
			System.Type thisType = this.GetType();
			// GetProperties returns only public properties, here the eight short scores. The
			// public double and byte members are fields, so they are not included. A new public
			// property of any other type would make the short unboxing cast below throw.
			System.Reflection.PropertyInfo[] fields = thisType.GetProperties();
			for (int i = ConstantPool.GetInt32(17032); i < fields.Length; i += ConstantPool.GetInt32(17040))
			{
				System.Reflection.PropertyInfo fieldInfo = fields[i];
				short propValue = (short)fieldInfo.GetValue(this, null);
				// Only scores above the pool threshold count. For example, with weightModifier 2
				// and a qualifying score of 5, the total grows by 10.
				if (propValue > ConstantPool.GetInt32(17036))
					maxProbability += weightModifier * propValue;
			}

			return maxProbability;
		}

		public double getMinProbabilityMetric()
		{
			double minProbability = ConstantPool.GetDouble(17044);
			System.Type thisType = this.GetType();
			System.Reflection.PropertyInfo[] fields = thisType.GetProperties();
			for (int i = ConstantPool.GetInt32(17052); i < fields.Length; i += ConstantPool.GetInt32(17060))
			{
				System.Reflection.PropertyInfo fieldInfo = fields[i];
				short propValue = (short)fieldInfo.GetValue(this, null);
				// The weight is negated, so a qualifying score of -3 with modifier 2 adds 6. A
				// positive score below the threshold lowers the total instead.
				if (propValue < ConstantPool.GetInt32(17056))
					minProbability += -weightModifier * propValue;
			}

			return minProbability;
		}
	}
}
