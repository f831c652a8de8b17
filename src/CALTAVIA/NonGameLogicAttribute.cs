using System;


namespace CALTAVIA
{

	/// <summary>
	/// It marks the field is non related with any game logic.
	/// </summary>
    public class NonGameLogicAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data; only its presence on a member matters.
        /// </summary>
        public NonGameLogicAttribute()
		{
		}
    }

}
