/// <summary>
/// One licence record as AppSettings writes and reads it; every slot starts empty.
/// </summary>
public sealed class LicenseRecord
{
	public string pz = string.Empty;

	public string qa = string.Empty;

	public string qb = string.Empty;

	public string qc = string.Empty;

	public string qd = string.Empty;

	public string qe = string.Empty;

	public string qf = string.Empty;
}
