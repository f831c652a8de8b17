/*
 * Returns the ratio stored for an attribute type by scanning the array in order. Null entries are
 * skipped, the first match wins, and an absent type gives 1, as does the empty initial array.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
    [Serializable]
    public class ConfMonsterAttributeRatio : Metadata.Template {
	    public AttributeRatio[] ratios = new AttributeRatio[0];
	    
	    public float GetRatio(AttributeType type)
	    {
		    for (int i=0; i<ratios.Length; ++i)
		    {
			    if (ratios[i] == null)
			    {
				    continue;
			    }
			    if (ratios[i].attribute_type != type)
			    {
				    continue;
			    }
			    return ratios[i].ratio;
		    }
		    //default ratio 1
		    return 1f;
	    }
    }

}
