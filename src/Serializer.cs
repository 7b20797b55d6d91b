using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

namespace Obvevia
{
	/// <summary>
	/// Static helpers that write a whole object graph to one file and read it back, as SOAP or
	/// binary. The BinarySerialization flag must match on both sides.
	/// </summary>
	public class Serializer
	{
		/// <summary>
		/// Serialize an object instance to a file on disk.
		/// </summary>
		/// <param name="Instance">The object instance to serialize.</param>
		/// <param name="Filename">The file to save it to.</param>
		/// <param name="BinarySerialization">False to serialize it as SOAP XML, true 
		/// to serialize as binary data (but not to be human-readable on disk).</param>
		/// <returns>True on success, false on failure.</returns>
		public static bool SerializeObject(Object Instance, String Filename, bool BinarySerialization)
		{
			// Stays true unless a catch clears it. No exception reaches the caller.
			bool Success = true;

			
			if (BinarySerialization == false)
			{
				//Open the file that we'll be writing the serialized data to.
				Stream FileToSerializeTo = null;
				
				try 
				{
					// FileMode.Create truncates any existing file before writing, so a failed
					// Serialize leaves a partial file behind even though false is returned.
					FileToSerializeTo = File.Open(Filename, FileMode.Create);

					//Create the formatter that will serialize the object.
					SoapFormatter XMLSerializerFormatter = new SoapFormatter();

					//Call the .Serialize() method to write the object to file.
					XMLSerializerFormatter.Serialize(FileToSerializeTo, Instance);
				}
				catch (Exception e)
				{
					Success = false;
					System.Diagnostics.Debug.WriteLine(e.ToString());
				}

				finally
				{
					// Closing in finally releases the handle even when Serialize throws. The null
					// check covers File.Open itself failing.
					if (FileToSerializeTo != null)
						FileToSerializeTo.Close();
				}
			}
			else
			{
				//Open the file that we'll be writing the serialized data to.
				Stream FileToSerializeTo = null;

				try
				{
					//Create the formatter that will serialize the object.
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BinarySerializerFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				

					FileToSerializeTo = new FileStream(Filename, FileMode.Create);
					BinarySerializerFormatter.Serialize(FileToSerializeTo, Instance);
				}
				catch
				{
					Success = false;
				}

				finally 
				{ 
					if (FileToSerializeTo != null)
						FileToSerializeTo.Close(); 
				}
			
			}

			return Success;

		}

		
	

		/// <summary>
		/// Creates a new instance of an serialized object that was
		/// previously serialized to disk file.
		/// </summary>
		/// <param name="Filename">The file that contains the serialized
		/// object on disk.</param>
		/// <param name="BinarySerialization">True if the serialized object
		/// on disk was binary-serialized, false if XML-serialized.</param>
		/// <returns>On success, a new instance of whatever object was 
		/// serialized to file. Return value must be cast to the correct
		/// object type. Returns null on failure.</returns>
		public static object DeSerializeObject(String Filename, bool BinarySerialization)
		{
			object Result = null;
			// Reading a file with the other formatter throws inside the try, so the result is
			// null.
			if (BinarySerialization == false)
			{
				//Open the file written above and read values from it.
				System.IO.Stream FileResult = null;

				//Create the SOAP Formatter
				SoapFormatter XMLSerializerFormatter = new SoapFormatter();

				try
				{
					// A missing file throws here and is caught, so null is returned.
					FileResult = File.Open(Filename, FileMode.Open);

					//This will read the SOAP blob back in from the file.
					//Although SOAP is nice and human-readable, experiments 
					//suggest that the format is not as flexible as binary
					//in certain respects, such as dealing with event handlers
					//and delegates. In these cases, a SerializationException
					//might get thrown, so be sure you know what you're doing.

					XMLSerializerFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
					Result = XMLSerializerFormatter.Deserialize(FileResult);
				}
				catch (Exception e)
				{
					System.Diagnostics.Debug.WriteLine(e.ToString());
				}

				finally
				{
					if (FileResult != null)
						FileResult.Close();
				}
			}
			else
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BinarySerializerFormatter = null;
				FileStream FileResult = null;

				//Create the Binary Formatter
				BinarySerializerFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

				try
				{
					//Open the file written above and read values from it.
					FileResult = new FileStream(Filename, FileMode.Open);

					// Simple assembly format matches types by assembly name without the version,
					// so a file written by an earlier build of the same assembly can still load.
					// The SOAP branch sets the same option.
					BinarySerializerFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
					Result = BinarySerializerFormatter.Deserialize(FileResult);
				}
				catch (Exception e)
				{
					System.Diagnostics.Debug.WriteLine(e.ToString());
				}
				finally
				{
					if (FileResult != null)
						FileResult.Close();
					
				}
			}

			return Result;
		}
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
		}
	}
}
