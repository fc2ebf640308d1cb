using System.Text;

internal class Module1
{
    public const int KEY1 = 0;

    /// <summary>
    /// Takes the plug-in's hidden strings and grid cell values; nothing here decodes them, so the
    /// text comes back as it was given.
    /// </summary>
    public static string SERT(object value, int key)
    {
        return global::System.Convert.ToString(value);
    }

    public static string XorDecrypt(string e, int f)
    {
        // Only calls from this same assembly get decoded text; calls from any other assembly get
        // null.
        bool flag = global::System.Reflection.Assembly.GetExecutingAssembly().FullName != global::System.Reflection.Assembly.GetCallingAssembly().FullName;
        string result;
        if (flag)
        {
            result = null;
        }
        else
        {
            StringBuilder stringBuilder = new StringBuilder();
            string text = e;
            for (int num = 0; num < text.Length; num++)
            {
                char value = text[num];
                // The char cast keeps only the low 16 bits of f.
                stringBuilder.Append((char)(value ^ f));
            }
            result = stringBuilder.ToString();
        }
        return result;
    }
}
