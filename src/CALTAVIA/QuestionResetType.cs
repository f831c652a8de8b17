namespace CALTAVIA
{
	/// <summary>
	/// How the fortune question activity resets (ConfFortuneQuestionConst.reset_type); the config holds it as a number, no code names a member.
	/// </summary>
	public enum QuestionResetType
	{
	}
}
