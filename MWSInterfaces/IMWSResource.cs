/*
 * Declares one method that returns a stream for a resource named by a path.
 */
using System.IO;

namespace MWSPrivateInterfaces
{
	public interface IMWSResource
	{
		Stream GetResourceStream(string NamePath);
	}
}
