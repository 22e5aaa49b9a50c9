/*
 * FileCount goes into the start address, and each Files entry becomes one <File> element in the
 * posted body.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
  public class StartBatchRequest
  {
    public long FileCount { get; set; }
    public List<string> Files { get; set; }
    public StartBatchRequest()
    {
      Files = new List<string>();
    }
  }
}
