/*
 * A plain list of Resource items that adds no members of its own.
 */
using System.Collections.Generic;

namespace Seldelor.WebControls
{
  public class ResourceCollection : List<Resource> {}
}
