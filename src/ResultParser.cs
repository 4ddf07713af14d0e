using System.Globalization;
using System.Xml;

/// <summary>
/// Reads the sign-in service's answer to a query request: &lt;answer code=".."&gt;&lt;message&gt;..
/// &lt;/message&gt;&lt;/answer&gt;, where code 0 is success.
/// </summary>
internal static class ResultParser
{
    /// <summary>
    /// Hands back the answer's code and message; an answer that cannot be read gives code -1 and
    /// the reason.
    /// </summary>
    public static void разобрать(string answer, out int code, out string message)
    {
        code = -1;
        message = string.Empty;
        try
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(answer);
            XmlElement root = document.DocumentElement;
            if (!int.TryParse(root.GetAttribute("code"), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
            {
                code = -1;
                message = "The answer carries no result code.";
                return;
            }
            XmlNode text = root.SelectSingleNode("message");
            message = text == null ? string.Empty : text.InnerText;
        }
        catch (XmlException ex)
        {
            code = -1;
            message = ex.Message;
        }
    }
}
