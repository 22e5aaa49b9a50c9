/*
 * Data objects for a DocuSign envelope: its status, email and user name, the request host and
 * entity key, and lists of documents with raw bytes and of per-recipient statuses.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.signature
{
  public class DocuSignEnvelopeInfo
  {
    public string Status { get; set; }
    public string Email { get; set; }
    public string UserName { get; set; }
    public EntityKey RequestEntityKey { get; set; }
    public string RequestHost { get; set; }

    public List<DocuSignDocument> Documents { get; set; }

    public List<DocuSignRecipientStatus> RecipientStatuses { get; set; }

    /// <summary>
    /// Pre-creates both lists and RequestEntityKey, so a loader can Add directly and an envelope
    /// with no RequestEntityKey custom field still has a non-null key.
    /// </summary>
    public DocuSignEnvelopeInfo() 
    {
      this.Documents = new List<DocuSignDocument>();
      this.RecipientStatuses = new List<DocuSignRecipientStatus>();
      this.RequestEntityKey = new EntityKey();
    }
  }

  public class DocuSignDocument
  {
    public string Name { get; set; }
    public byte[] Bytes { get; set; }
    public string Type { get; set; }
  }

  public class DocuSignRecipientStatus
  {
    public string Email { get; set; }
    public string UserName { get; set; }
    public string Status { get; set; }
    public string DeclineReason { get; set; }
  }
}
