/*
 * Event arguments that carry rows of string arrays in a list pre-sized to the given capacity.
 */
using System.Collections.Generic;

namespace GEAP.Classes.Base.IO
{
  public class BufferQueryArgs : System.EventArgs
  {
    public BufferQueryArgs(int Capacity)
    {
      QueryData = new List<string[]>( Capacity );
    }

    public List<string[]> QueryData { get; private set; }
  }
}
