/// <summary>
/// Mutable value type holding two integers, stat and val, both zero by default and copied on
/// assignment.
/// </summary>
public struct note
{ 
	public int stat;
	public int val;
};
