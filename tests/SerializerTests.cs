/*
 * Runs Serializer round trips in both formats. Each test writes to a fresh temp file, checks the
 * boolean result or the file text, reads it back with the same format flag and deletes the file.
 * The false flag is expected to give SOAP XML, and true must not. Bad input is expected to give
 * false on save and null on read.
 */
using System;
using System.IO;
using Xunit;

namespace Obvevia.Tests
{
	[Serializable]
	public class Node
	{
		public string Name;
		public int Count;
		/// <summary>
		/// The nested reference checks that a child object is written and restored, not just
		/// top-level fields.
		/// </summary>
		public Node Child;
	}

	/// <summary>
	/// Lacks [Serializable], which the failure theory expects both formats to reject.
	/// </summary>
	public class NotSerializableNode
	{
		public int Count;
	}

	public class SerializerTests
	{
		private static Node Sample()
		{
			return new Node { Name = "top", Count = 7, Child = new Node { Name = "inner", Count = 42 } };
		}

		[Fact]
		public void SoapSaveThenReadKeepsValues()
		{
			String Filename = Path.GetTempFileName();
			Assert.True(Serializer.SerializeObject(Sample(), Filename, false));
			String Text = File.ReadAllText(Filename);
			Assert.Contains("SOAP-ENV:Envelope", Text);
			Assert.Contains("inner", Text);
			Node Result = (Node)Serializer.DeSerializeObject(Filename, false);
			Assert.Equal("top", Result.Name);
			Assert.Equal(7, Result.Count);
			Assert.Equal("inner", Result.Child.Name);
			Assert.Equal(42, Result.Child.Count);
			File.Delete(Filename);
		}

		[Fact]
		public void BinarySaveThenReadKeepsValues()
		{
			String Filename = Path.GetTempFileName();
			Assert.True(Serializer.SerializeObject(Sample(), Filename, true));
			Assert.DoesNotContain("SOAP-ENV:Envelope", File.ReadAllText(Filename));
			Node Result = (Node)Serializer.DeSerializeObject(Filename, true);
			Assert.Equal("top", Result.Name);
			Assert.Equal(7, Result.Count);
			Assert.Equal(42, Result.Child.Count);
			File.Delete(Filename);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void SaveOfClassWithoutSerializableFails(bool BinarySerialization)
		{
			String Filename = Path.GetTempFileName();
			Assert.False(Serializer.SerializeObject(new NotSerializableNode(), Filename, BinarySerialization));
			File.Delete(Filename);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ReadOfPlainTextOrMissingFileReturnsNull(bool BinarySerialization)
		{
			String Filename = Path.GetTempFileName();
			File.WriteAllText(Filename, "plain text, no serialized object");
			Assert.Null(Serializer.DeSerializeObject(Filename, BinarySerialization));
			File.Delete(Filename);
			// The file was deleted above, so this repeats the read against a missing file.
			Assert.Null(Serializer.DeSerializeObject(Filename, BinarySerialization));
		}
	}
}
