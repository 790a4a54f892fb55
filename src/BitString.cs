/// <summary>
/// Holds two public integers, a length and a value, with no behavior of its own.
/// </summary>
internal class BitString {
	public int len;
	public int val;
}
