using System.IO;
using System.Text;

// Token: 0x020010E9 RID: 4329
public class StringWriterWithEncoding : StringWriter
{
    // Token: 0x04005D9A RID: 23962
    private Encoding _encoding;

    // Token: 0x06007322 RID: 29474 RVA: 0x0063CFE3 File Offset: 0x0063B3E3
    public StringWriterWithEncoding(Encoding encoding)
    {
        // StringWriter on its own reports UTF-16. Storing the encoding here lets the writer report
        // the chosen one instead, for example to an XML writer that copies it into its
        // declaration.
        this._encoding = encoding;
    }

    // Token: 0x17000515 RID: 1301
    // (get) Token: 0x06007323 RID: 29475 RVA: 0x0063CFF2 File Offset: 0x0063B3F2
    public override Encoding Encoding
    {
        get
        {
            return this._encoding;
        }
    }
}
