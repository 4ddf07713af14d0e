using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Schema;

/// <summary>
/// Loads XSD schemas into a shared list and validates XML against all of them; each load or
/// validation run replaces the error and warning lists.
/// </summary>
internal sealed class XmlSchemaValidator
{
    #region Class Variable

    private List<XmlSchema> xsdSchemaColl;
    private List<string> errors;
    private List<string> warnings;

    #endregion

    #region Constructor

    public XmlSchemaValidator()
    {
        // Starts with an empty list so schemas can be added at once; the error and warning lists
        // stay null until the first load or validation.
        SetSchemas(new List<XmlSchema>());
    }

    #endregion

    /// <summary>
    /// Gets the schemas collection.
    /// </summary>
    public List<XmlSchema> GetSchemas()
    {
        return xsdSchemaColl;
    }

    /// <summary>
    /// Sets the schemas collection.
    /// </summary>
    public void SetSchemas(List<XmlSchema> value)
    {
        xsdSchemaColl = value;
    }

    /// <summary>
    /// Gets Errors.
    /// </summary>
    public List<string> GetErrors()
    {
        return errors;
    }

    /// <summary>
    /// Sets Errors.
    /// </summary>
    public void SetErrors(List<string> value)
    {
        errors = value;
    }

    /// <summary>
    /// Gets Warnings.
    /// </summary>
    public List<string> GetWarnings()
    {
        return warnings;
    }

    /// <summary>
    /// Sets Warnings.
    /// </summary>
    public void SetWarnings(List<string> value)
    {
        warnings = value;
    }

    /// <summary>
    /// Loads the XML Schema.
    /// </summary>
    /// <param name="xsdpath">Specifies the file path to the schema.</param>
    /// <returns>True if success.</returns>
    public bool LoadSchemaFile(string xsdpath)
    {
        if (string.IsNullOrEmpty(xsdpath))
        {
            // A null or empty path is reported as a missing file, so callers handle a single
            // exception type.
            throw new FileNotFoundException("No XSD file found");
        }

        if (!File.Exists(xsdpath))
        {
            throw new FileNotFoundException("No XSD file found");
        }

        // Fresh lists let the result below reflect only this schema's messages.
        SetErrors(new List<string>());
        SetWarnings(new List<string>());

        XmlSchema xmlSchema;
        using (FileStream fs = File.OpenRead(xsdpath))
        using (XmlReader schemaReader = XmlReader.Create(fs, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
        {
            // Load XML Schema into a memory.
            xmlSchema = XmlSchema.Read(schemaReader, new ValidationEventHandler(ValidationHandler));
        }

        // Any warning also counts as failure, and a failed schema is not kept.
        bool retVal = GetErrors().Count == 0 && GetWarnings().Count == 0;

        if (retVal)
        {
            GetSchemas().Add(xmlSchema);
        }

        return retVal;
    }

    public bool ValidateStream(System.IO.Stream stream)
    {
        // Each run starts clean; lists handed out earlier keep their old messages.
        SetErrors(new List<string>());
        SetWarnings(new List<string>());

        // Create validating settings.
        XmlReaderSettings xsdSettings = new XmlReaderSettings() { ValidationType = ValidationType.Schema };

        xsdSettings.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);

        // Every loaded schema is applied, so with none loaded only well-formedness is checked.
        foreach (XmlSchema schema in GetSchemas())
        {
            xsdSettings.Schemas.Add(schema);
        }

        // Create a validating reader.
        XmlReader vreader = XmlReader.Create(stream, xsdSettings);
        try
        {
            // Reading to the end is what triggers validation; the handler collects the messages.
            while (vreader.Read())
            { ; }
        }
        catch (XmlException ex)
        {
            // Well-formedness errors throw instead of raising the event, so they are added to the
            // same list here.
            GetErrors().Add(ex.Message);
        }
        return GetErrors().Count == 0 && GetWarnings().Count == 0;
    }

    /// <summary>
    /// Validates XML text against the loaded schemas.
    /// </summary>
    /// <param name="xsd">Contains the XML text to validate.</param>
    /// <returns>True if success.</returns>
    public bool ValidateText(string xsd)
    {
        // Loads the text into a memory stream.
        MemoryStream xsdStream =
            new MemoryStream(Encoding.UTF8.GetBytes(xsd));

        // And performs the schema validation.
        return ValidateStream(xsdStream);
    }

    /// <summary>
    /// Handles validation error/warning.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The event data.</param>
    private void ValidationHandler(
        object sender, ValidationEventArgs e)
    {
        // Messages of any other severity are ignored.
        switch (e.Severity)
        {
            case XmlSeverityType.Error:
                GetErrors().Add(e.Message);
                break;
            case XmlSeverityType.Warning:
                GetWarnings().Add(e.Message);
                break;
        }
    }
}
