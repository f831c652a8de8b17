/*
 * Holds a number that is either stored inline or looked up by name from a blackboard variable
 * provider, depending on useBlackBoardData. GetData resolves the number, and ToString shows either
 * the variable name or the inline value.
 */
namespace CALTAVIA
{
	/// <summary>
	/// 允许设置成黑板数据的浮点数
	/// </summary>
	[global::System.Serializable]
	public class BBFloat
	{
		/// <summary>
		/// 是否使用黑板数据
		/// </summary>
		public bool useBlackBoardData = false;

		/// <summary>
		/// 黑板数据的名称
		/// </summary>
		public string blackBoardDataName = null;

		/// <summary>
		/// 数据的数值
		/// </summary>
		public double value;

		/// <summary>
		/// 得到浮点数
		/// </summary>
		/// <param name="blackBoardDataProvider">黑板数据提供接口</param>
		/// <returns>浮点数</returns>
		public double GetData(Unique.BlackBoard.Expression.IVariableProvider blackBoardDataProvider)
		{
			// A null provider yields 0, even when the inline value would otherwise be returned.
			if (blackBoardDataProvider != null)
			{
				if (useBlackBoardData)
				{
					// A float variable is tried first, then an int variable widened to double. A
					// missing variable or one of another type falls through to 0.
					var variableValue = blackBoardDataProvider.GetVariableValue(blackBoardDataName) as BlackBoardValue_Float;
					if (variableValue != null)return variableValue.value;

					var variableIntValue = blackBoardDataProvider.GetVariableValue(blackBoardDataName) as BlackBoardValue_Int;
					if (variableIntValue != null) return variableIntValue.value;
				}
				else
				{
					return value;
				}
			}
			return 0f;
		}

		/// <summary>
		/// 输出字符串
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}", useBlackBoardData? blackBoardDataName : value.ToString());
		}
	}
}
