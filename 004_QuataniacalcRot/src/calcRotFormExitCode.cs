namespace Quatania.calcRot
{
	/// <summary>How the dialog was left (CalcRotForm.ExitCode).</summary>
	public enum calcRotFormExitCode
	{
		None,
	}
}
