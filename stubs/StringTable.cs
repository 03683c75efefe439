// Stand-in for the program's hidden string table, which is not part of this source.
// qs returns the id's own text and nothing else: it decodes nothing.
public static class StringTable
{
	public static string qs(int id)
	{
		return id.ToString();
	}
}
