/*
 * Fills a DocuSignEnvelopeInfo from DocuSign status XML in one direction only, since createXml
 * writes nothing. Every lookup uses the namespace held in ns. It reads status, email and user name
 * from the EnvelopeStatus child and appends one recipient for each RecipientStatus descendant.
 * RequestHost and RequestEntityKey come from matching custom fields, and each DocumentPDF
 * descendant is decoded from base64 into a document.
 */
using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.contact;
using alnevan.galnelio.share;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.signature.loader
{
  public class DocuSignEnvelopeInfoLoader : LoaderBase<DocuSignEnvelopeInfo>
  {
    public DocuSignEnvelopeInfoLoader() : this(null) {}
    public DocuSignEnvelopeInfoLoader(SessionInstance session) : base("Domain", "Domains", session) {}

    #region ILoader<DocuSignEnvelopeInfo> Members

    protected override void createFromXml(XElement envelopeInfoElement, DocuSignEnvelopeInfo envelopeInfo)
    {
      XNamespace ns = "http://www.docusign.net/API/3.0";

      // Element returns null when EnvelopeStatus or a required child such as Status, Email or
      // UserName is missing, and the following .Value then throws NullReferenceException.
      // DeclineReason is the only element checked for absence.
      var envelopeStatusElement = envelopeInfoElement.Element(ns + "EnvelopeStatus");

      envelopeInfo.Status = envelopeStatusElement.Element(ns + "Status").Value;
      envelopeInfo.Email = envelopeStatusElement.Element(ns + "Email").Value;
      envelopeInfo.UserName = envelopeStatusElement.Element(ns + "UserName").Value;

      // Descendants matches at any depth in document order. Recipients are appended to the
      // existing list, not replacing entries already there.
      foreach (var recipientStatusElement in envelopeStatusElement.Descendants(ns + "RecipientStatus"))
      {
        var email = recipientStatusElement.Element(ns + "Email").Value;
        var userName = recipientStatusElement.Element(ns + "UserName").Value;
        var status = recipientStatusElement.Element(ns + "Status").Value;
        string declineReason = null;
        var declineReasonElement = recipientStatusElement.Element(ns + "DeclineReason");
        if (declineReasonElement != null) { declineReason = declineReasonElement.Value; }

        var recipient = new DocuSignRecipientStatus { Email = email, UserName = userName, Status = status, DeclineReason = declineReason };
        envelopeInfo.RecipientStatuses.Add(recipient);
      }

      foreach (var customFieldElement in envelopeStatusElement.Descendants(ns + "CustomField"))
      {
        string name = customFieldElement.Element(ns + "Name").Value;
        string value = customFieldElement.Element(ns + "Value").Value;
        // Names other than the two cases are ignored. A name that appears twice keeps its last
        // value, so a second RequestEntityKey replaces the first key object.
        switch (name)
        {
          case "RequestHost":
            envelopeInfo.RequestHost = value;
            break;
          case "RequestEntityKey":
            envelopeInfo.RequestEntityKey = new EntityKey(value);
            break;
        }
      }

      // Searched from envelopeInfoElement rather than envelopeStatusElement, so PDFs are found
      // even outside EnvelopeStatus.
      foreach (var documentElement in envelopeInfoElement.Descendants(ns + "DocumentPDF"))
      {
        var document = new DocuSignDocument();
        document.Name = documentElement.Element(ns + "Name").Value;
        document.Type = documentElement.Element(ns + "DocumentType").Value;
        byte[] bytes = null;
        var base64String = documentElement.Element(ns + "PDFBytes").Value;
        // The PDFBytes text is base64 and is decoded into the byte array stored on the document; a
        // missing PDFBytes element throws before decoding.
        bytes = Base64.Decode(base64String);
        document.Bytes = bytes;
        envelopeInfo.Documents.Add(document);
      }
    }

    protected override void createXml(DocuSignEnvelopeInfo envelopeInfo, XElement envelopeInfoElement)
    {
      //no xml for this object.
    }
    #endregion
  }
}
