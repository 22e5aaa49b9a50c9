/*
 * Copies the errors, confirmations and notification items from a result XML element into a Result.
 * Each section is optional and is read from a direct child of the element. Errors and
 * confirmations are added to what the result already holds, while NotificationItems is replaced
 * with a new list whenever its section exists. One NotificationItemLoader, created in the static
 * constructor, is shared by every call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.domainnotification.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service
{
  public static class ResultHelper
  {
    private static NotificationItemLoader _notificationItemsLoader;
    static ResultHelper()
    {
      _notificationItemsLoader = new NotificationItemLoader();
    }
    public static void FillResult(XElement resultXml, alnevan.galnelio.common.Result result)
    {
      #region Source Errors
      var errors = resultXml.Element("Errors");
      // The Count() check looks for any child element, but only children named Error are read, so
      // other child names are skipped.
      if(errors != null && errors.Elements().Count() > 0)
      {
        foreach(var error in errors.Elements("Error"))
        {
          // SubCode is read from the ErrorCode value, not from a SubCode one; missing values are
          // whatever GetString and GetLong return for them.
          var errorMessage = new ErrorMessage
          {
            Type = error.GetString("Type"),
            Code = error.GetLong("Code"),
            SubCode = error.GetLong("ErrorCode"),
            Caption = error.GetString("Caption"),
            Detail = error.GetString("Detail"),
          };
          result.AddError(errorMessage);
        }
      }
      #endregion
      #region Source confirmations
      var confirmations = resultXml.Element("Confirmations");
      if(confirmations != null)
      {
        foreach(var xmlConfirmation in confirmations.Elements("Confirmation"))
        {
          var confirmationCaption = xmlConfirmation.GetString("Caption");
          var confirmationDetail = xmlConfirmation.GetString("Detail");

          result.AddConfirmation(confirmationCaption, confirmationDetail);
        }
      }
      #endregion
      #region Source NotificationItems
      var notificationItemsXml = resultXml.Element("NotificationItems");
      if(notificationItemsXml != null)
      {
        // An empty NotificationItems element still replaces any earlier list with an empty one;
        // without the element, the existing list is left as it is.
        result.NotificationItems = new List<NotificationItem>();

        var notificationItems = _notificationItemsLoader.CreateListFromXml(notificationItemsXml);
        foreach(var notificationItem in notificationItems)
        {
          result.NotificationItems.Add(notificationItem);
        }
      }
      #endregion
    }
  }
}
