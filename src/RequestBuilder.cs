using System.Xml;

/// <summary>
/// Builds a query request for the sign-in service (LoginValidator): the query text, the
/// workplace it comes from and its named parameters, written as one XML document:
/// &lt;request workplace=".."&gt;&lt;query&gt;..&lt;/query&gt;&lt;parameter name=".." type=".."
/// qualifier=".." presentation=".."&gt;value&lt;/parameter&gt;..&lt;/request&gt;.
/// </summary>
internal sealed class RequestBuilder
{
    private XmlDocument document = new XmlDocument();

    public RequestBuilder(string query)
    {
        XmlElement root = this.document.CreateElement("request");
        XmlElement text = this.document.CreateElement("query");
        text.InnerText = query;
        root.AppendChild(text);
        this.document.AppendChild(root);
    }

    /// <summary>Sets the workplace the request comes from.</summary>
    public void УстановитьРабочееМесто(string workplace)
    {
        this.document.DocumentElement.SetAttribute("workplace", workplace);
    }

    /// <summary>Sets a text parameter.</summary>
    public void УстановитьПараметр(string name, string value)
    {
        this.AddParameter(name, value).SetAttribute("type", "Строка");
    }

    /// <summary>
    /// Sets a typed parameter: its value, the name of its type and the qualifier of that type,
    /// and the presentation the service shows for it.
    /// </summary>
    public void УстановитьПараметр(string name, string presentation, string typeName, string qualifier, string value)
    {
        XmlElement parameter = this.AddParameter(name, value);
        parameter.SetAttribute("type", typeName);
        parameter.SetAttribute("qualifier", qualifier);
        parameter.SetAttribute("presentation", presentation);
    }

    /// <summary>The request document as text.</summary>
    public string получитьЗапрос()
    {
        return this.document.OuterXml;
    }

    /// <summary>Lets go of the request; it cannot be used after this.</summary>
    public void освободить()
    {
        this.document = null;
    }

    private XmlElement AddParameter(string name, string value)
    {
        XmlElement parameter = this.document.CreateElement("parameter");
        parameter.SetAttribute("name", name);
        parameter.InnerText = value ?? string.Empty;
        this.document.DocumentElement.AppendChild(parameter);
        return parameter;
    }
}
