// Stand-in for the online sign-in service that the first-run wizard (MainForm2) and QueryRunner call.
// No such service can be reached here (no network), so the stand-in answers every call from what it
// is sent alone: it holds no accounts and no catalogue, reports the service unavailable, refuses
// every sign-in, and answers a query request with a refusal that names the request it was sent.
using System;
using System.Xml;

public class LoginValidator
{
    /// <summary>CheckService's answer when the service can be reached.</summary>
    public const int Available = 0;

    /// <summary>CheckService's answer when the service cannot be reached.</summary>
    public const int Unavailable = 1;

    /// <summary>GetStatus after a sign-in that the service refused.</summary>
    public const int Failed = 2;

    int status = Unavailable;

    /// <summary>Asks whether the service can be reached; here it never can.</summary>
    public int CheckService(out string message)
    {
        status = Unavailable;
        message = "The sign-in service cannot be reached from this machine.";
        return status;
    }

    /// <summary>
    /// Signs in with an account, a user and a password and hands back the service's package (a
    /// JSON data set). The stand-in knows no account: it refuses and hands back nothing.
    /// </summary>
    public string Login(string account, string userId, string password)
    {
        status = Failed;
        return string.Empty;
    }

    /// <summary>The outcome of the last call: Available, Unavailable or Failed.</summary>
    public int GetStatus()
    {
        return status;
    }

    /// <summary>
    /// Runs a query request (the XML document that RequestBuilder writes) as the given service
    /// method and hands back the answer document. A request that is not such a document is a
    /// transport error (non-zero, the reason in <paramref name="answer"/>); any other request is
    /// answered (zero) with a refusal, code 1, naming the method and the workplace it came from.
    /// </summary>
    public int выполнитьСкалярныйЗапрос(string request, string method, out string answer)
    {
        XmlDocument document = new XmlDocument();
        try
        {
            document.LoadXml(request ?? string.Empty);
        }
        catch (XmlException ex)
        {
            status = Failed;
            answer = "The request is not a query document: " + ex.Message;
            return 1;
        }
        string workplace = document.DocumentElement.GetAttribute("workplace");
        XmlDocument reply = new XmlDocument();
        XmlElement root = reply.CreateElement("answer");
        root.SetAttribute("method", method);
        root.SetAttribute("code", "1");
        XmlElement text = reply.CreateElement("message");
        text.InnerText = "No catalogue answers " + method + " for workplace '" + workplace + "' here.";
        root.AppendChild(text);
        reply.AppendChild(root);
        status = Failed;
        answer = reply.OuterXml;
        return 0;
    }
}
