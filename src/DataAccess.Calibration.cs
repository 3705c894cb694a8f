using System;
using System.IO;
using Microsoft.VisualBasic;

// The calibration types of CodeTable (InitializeData): their codes, labels and file checks.
public static partial class DataAccess
{
    public static byte FindCode(string label)
    {
        int index = Array.IndexOf(CodeTable.Labels, label);
        return index < 0 ? (byte)0 : CodeTable.PayloadBytes[index];
    }

    public static string FindName(int code)
    {
        int index = Array.FindIndex(CodeTable.PayloadBytes, payload => payload == code);
        return index < 0 ? string.Empty : CodeTable.Labels[index];
    }

    // Reads the file into FileBuffer and checks its size against the type of that code: its
    // expected size, moved by the type's prefix and suffix shifts when the flag is set, or,
    // for a type whose Flags is set, one of its alternate sizes. A type with no expected size
    // takes any file.
    public static bool ValidateFile(string path, byte code, bool flag)
    {
        int index = Array.IndexOf(CodeTable.PayloadBytes, code);
        if (!File.Exists(path))
        {
            Interaction.MsgBox("File not found: " + path, MsgBoxStyle.OkOnly, "Error!");
            return false;
        }
        FileBuffer = File.ReadAllBytes(path);
        FileLength = FileBuffer.Length;
        long expected = CodeTable.ExpectedSizes[index];
        if (flag)
        {
            expected += CodeTable.PrefixShifts[index] + CodeTable.SuffixShifts[index];
        }
        bool fits = CodeTable.ExpectedSizes[index] == 0 || FileLength == expected
            || (CodeTable.Flags[index] && Array.IndexOf(CodeTable.AlternateSizes[index], (int)FileLength) >= 0);
        if (!fits)
        {
            Interaction.MsgBox("The file (" + FileLength + " bytes) does not fit " + CodeTable.Labels[index] + " (" + expected + " bytes)", MsgBoxStyle.OkOnly, "Error!");
        }
        return fits;
    }
}
