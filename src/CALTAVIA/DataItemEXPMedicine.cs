/*
 * Reads an EXP medicine's experience value from its config. The value is 0 when the config is
 * missing.
 */
namespace CALTAVIA
{
	using System;
	
	[Serializable]
	public class DataItemEXPMedicine :  DataItemProp
	{
		public ConfItemEXPMedicine  ConfExp {
			get{ return Config.Get<ConfItemEXPMedicine>(id); }
		}
        public int  Exp {
            get{ return ConfExp != null ? ConfExp.value : 0; }
        }

	}
}
