/*
 * Prints caller-supplied text; as a MarshalByRefObject, remote calls print in the object's own
 * application domain.
 */
using System;
using System.Runtime.Remoting;

//<Snippet1>
namespace RemotingSamples
{
   public class ForwardMe : MarshalByRefObject
   {
      public void CallMe(String text)
      {
        Console.WriteLine(text);
      }
   }
}
//</Snippet1>
