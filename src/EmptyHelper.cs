/// <summary>
/// A class with no members beyond an empty public constructor.
/// </summary>
internal class EmptyHelper {

	public EmptyHelper() {
	}
}
