/// <summary>
/// Writes a string, an integer, a float and a boolean to a binary file, then reads them back and
/// logs each to the Unity console. read expects the exact order and types that write produces, so
/// changing one side alone misreads values or runs past the end.
/// </summary>
public static class BinaryFile
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void write(string fileName)
	{
		string text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17536);
		int num = 102;
		float num2 = 1.2E+13f;
		bool flag = true;
		// Create replaces any existing file.
		System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
		System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
		// The string is length-prefixed, which ReadString relies on.
		binaryWriter.Write(text);
		binaryWriter.Write(num);
		binaryWriter.Write(num2);
		binaryWriter.Write(flag);
		binaryWriter.Flush();
		binaryWriter.Close();
		fileStream.Close();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void read(string fileName)
	{
		System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
		System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream);
		string text = binaryReader.ReadString();
		int num = binaryReader.ReadInt32();
		// A file from write logs about 1.2E+13 + 1.03E+12 = 1.303E+13, rounded to float precision.
		float num2 = binaryReader.ReadSingle() + 1.03E+12f;
		bool flag = binaryReader.ReadBoolean();
		UnityEngine.Debug.Log(text);
		UnityEngine.Debug.Log(num);
		UnityEngine.Debug.Log(num2);
		UnityEngine.Debug.Log(flag);
		binaryReader.Close();
		fileStream.Close();
	}
}
