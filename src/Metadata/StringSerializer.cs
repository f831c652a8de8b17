namespace Metadata
{
	/// <summary>
	/// The generated serializers name the string serializer from the Metadata namespace; it is the
	/// same flag-prefixed string format as CALTAVIA.Generated.StringSerializer.
	/// </summary>
	public class StringSerializer : CALTAVIA.Generated.StringSerializer
	{
	}
}
