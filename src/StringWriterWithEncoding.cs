/*
 * Collects text in memory like StringWriter, but its Encoding property reports the encoding given
 * to the constructor.
 */
using System.IO;
using System.Text;

public class StringWriterWithEncoding : StringWriter
{
    private Encoding _encoding;

    public StringWriterWithEncoding(Encoding encoding)
    {
        this._encoding = encoding;
    }

    public override Encoding Encoding
    {
        get
        {
            return this._encoding;
        }
    }
}
