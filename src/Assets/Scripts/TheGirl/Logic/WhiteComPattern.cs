/// <summary>
/// 白ロジック
/// </summary>
public class WhiteComPattern : CustomComPattern
{
	/// <summary>
	/// The class adds no methods. Its behavior comes from the inherited CustomComPattern, using
	/// these preset values.
	/// </summary>
	public WhiteComPattern()
	{
		_thresholdR = 200f;
		_thresholdG = 200f;
		_thresholdB = 200f;

		_ComPattern = ComAI.eComPattern.White;
	}
}
