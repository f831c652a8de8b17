/*
 * Client-side constants: lists of return codes and protocol ids that adjust messages and logging,
 * string filters for log text, and float timeouts. The timeouts keep their field initializer
 * values unless something assigns over them.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
    [XmlType("clientconst")]
    [Serializable]
    public class ConfClientConst {
	    [Optional]
	    public int[] errorInfoRetcodesWithoutFloatMessage;
	    [Optional]
	    public int[] protocolLogOnlyUnderVerbose;
	    [Optional]
	    public int[] protocolLogAlwaysDetailed;

	    [Optional]
	    public string[] logOnceStartWith;
	    [Optional]
	    public string[] logIgnoreMsgFormat;
	    
	    [Optional]
	    public float socketOpenTimeout = 15.0f;
	    [Optional]
	    public float loginAnswerTimeout = 15.0f;
	    [Optional]
	    public float reconnectTimeoutToPromote = 30.0f;

	    [Optional]
	    public float taskAnswerTimeout = 60.0f;
    }

}
