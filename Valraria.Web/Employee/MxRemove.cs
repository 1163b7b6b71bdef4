/*
 * A field marker whose friendly name is always "Remove", whatever culture is asked for, with one
 * shared instance created on first access.
 */
using Valraria;
using Valraria.Data;

namespace Valraria.Employee
{
	public class MxRemove : Valraria.Data.MxField
	{

		#region Fields (1) 

		private static MxRemove m_Inst; 

		#endregion Fields 

		#region Constructors (1) 

		public MxRemove()
		{
		} 

		#endregion Constructors 

		#region Methods (4) 

		// Public Methods (2) 

		public  override string ToFriendlyString()
		{
			return "Remove";
		}

		public  override string ToFriendlyString(string sCultureString)
		{
			return "Remove";
		}



		// Public Static Properties (1) 

		public static MxRemove Instance
		{
			get
			{
                if (m_Inst == null)
                {
                    m_Inst = new MxRemove();
                }
				return m_Inst;
			}
		}

		// Public Static Methods (1) 

		public static bool IsMxRemoveField(Valraria.Data.MxField field)
		{
			// Null gives false, and only the exact MxRemove type matches, not a subclass.
			if(field != null)
			{
				if(typeof(MxRemove) == field.GetType())
					return true;
			}
			return false;
		} 

		#endregion Methods 
	}
}
