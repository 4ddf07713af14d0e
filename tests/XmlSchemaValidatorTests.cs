using System.IO;
using Xunit;

public class XmlSchemaValidatorTests
{
    [Fact]
    public void ValidatesDocumentsAgainstTheLoadedSchema()
    {
        // A temporary schema file, deleted in finally even when an assertion fails.
        string path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='item'><xs:complexType>"
                + "<xs:sequence><xs:element name='qty' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            var validator = new XmlSchemaValidator();
            Assert.True(validator.LoadSchemaFile(path));

            Assert.True(validator.ValidateText("<item><qty>3</qty></item>"));
            Assert.False(validator.ValidateText("<item><qty>three</qty></item>"));
            // The one type mismatch gives exactly one recorded error.
            Assert.Single(validator.GetErrors());
            // A document that is not well-formed yields false rather than an exception.
            Assert.False(validator.ValidateText("<item><qty>3</qty>"));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
