/// <summary>
/// Computes a 32-bit FNV-1a hash over each UTF-16 char; null yields zero.
/// </summary>
internal sealed class StringHasher
{
	internal static uint ComputeStringHash(string s)
	{
		uint num = 0u;
		if (s != null)
		{
			num = 2166136261u;
			int i = 0;
			while (i < s.Length)
			{
				num = ((uint)s[i] ^ num) * 16777619u;
				i++;
			}
		}
		return num;
	}
}
