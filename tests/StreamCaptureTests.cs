/*
 * Checks that StreamCapture returns, under the namespace-prefixed name, the same bytes as the
 * placeholder.png beside the test assembly, and returns null for the bare file name.
 */
using System;
using System.IO;
using MWSPrivateInterfaces;
using Resources;
using Xunit;

namespace Tests
{
	public class StreamCaptureTests
	{
		[Fact]
		public void GetResourceStreamGivesTheEmbeddedBytesOrNull()
		{
			IMWSResource resource = new StreamCapture();
			var copy = new MemoryStream();
			using (Stream stream = resource.GetResourceStream("Resources.placeholder.png"))
			{
				stream.CopyTo(copy);
			}
			Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "placeholder.png")), copy.ToArray());
			Assert.Null(resource.GetResourceStream("placeholder.png"));
		}
	}
}
