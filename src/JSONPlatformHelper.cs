/*
 * Parses JSON text into plain containers and wraps a few System.IO file and path calls. JSON
 * objects become Dictionary<string, object>, arrays become List<object>, and scalars keep the
 * reader's values. Parse and GetObjectFromJSON both go through Deserialize, which walks the
 * JsonTextReader token stream once. WriteJSONToFile writes whatever ToJSON returns.
 */
using Newtonsoft.Json;

using System;
using System.IO;
using System.Collections.Generic;

using Newtonsoft.Json.Utilities;
using Newtonsoft.Json.Serialization;

using Newtonsoft.Json.Linq;

/// <summary>
/// Used by the other scripts to work with JSON data.
/// </summary>
public class JSONPlatformHelper
{
	public static string ToJSON(object obj)
	{
		return string.Empty;
	}
	
	public static string Beautify(string raw)
	{
		return string.Empty;
	} // Beautify
	
	
	
	//POJO decodes
	public static T Parse<T>(string jsonString)
	{
		return Deserialize<T>(jsonString);
	}

	/// <summary>
	/// Builds the tree with a stack whose top is always the container being filled, and current
	/// mirrors that top. After the outermost container closes, current is left pointing at the
	/// root, which is returned. Example: {"a":[1,null]} yields a Dictionary whose "a" entry is a
	/// List holding one long 1, because nulls inside arrays are dropped while nulls under a key are
	/// stored. Empty input reads no tokens, so null is cast to T. The final cast throws unless T
	/// matches the built type, such as object or Dictionary&lt;string, object&gt;.
	/// </summary>
	public static T Deserialize<T>(String jsonString)
	{
		Stack<object> stack = new Stack<object>();
		object current = null;
		using (StringReader sr = new StringReader(jsonString))
		{
			using (JsonTextReader jr = new JsonTextReader(sr))
			{
				string lastName = null;
				while (jr.Read())
				{
					switch (jr.TokenType)
					{
						case JsonToken.StartArray:
							List<object> newArray = new List<object>();
							// A new container is linked into its parent before it is pushed.
							// Inside an object it takes the key from the last PropertyName token,
							// which is then cleared.
							if (current != null)
							{
								if (current.GetType() == typeof(List<object>))
									(current as List<object>).Add(newArray);
								else if (current.GetType() == typeof(Dictionary<string, object>))
								{
									(current as Dictionary<string, object>)[lastName] = newArray;
									lastName = null;
								}
							}
							stack.Push(newArray);
							current = stack.Peek();
							break;
						case JsonToken.StartObject:
							Dictionary<string, object> newObject = new Dictionary<string, object>();
							if (current != null) 
							{
								if (current.GetType() == typeof(List<object>))
									(current as List<object>).Add(newObject);
								else if (current.GetType() == typeof(Dictionary<string, object>))
								{
									(current as Dictionary<string, object>)[lastName] = newObject;
									lastName = null;
								}
							}
							stack.Push(newObject);
							current = stack.Peek();
							break;
						case JsonToken.EndArray:
							// A closing token must match the container on top of the stack; a
							// mismatch throws instead of popping.
							if(stack.Peek().GetType() != typeof(List<object>))
							{
								throw new UnityEngine.UnityException("Error Parsing Json: Expected List<object> but got " + stack.Peek().GetType());
							}
							stack.Pop();
							// When the root closes the stack is empty, and current keeps the root
							// for the return.
							if (stack.Count > 0)
								current = stack.Peek();
							break;
						case JsonToken.EndObject:
							if(stack.Peek().GetType() != typeof(Dictionary<string, object>))
							{
								throw new UnityEngine.UnityException("Error Parsing Json: Expected Dictionary but got " + stack.Peek().GetType());
							}
							stack.Pop();
							if (stack.Count > 0)
								current = stack.Peek();
							break;
						
						case JsonToken.PropertyName:
							// The name is held until the next value or container under this key
							// consumes it.
							lastName = jr.Value as string;
							break;
						//Value Types
						default:
							// Types that are currently supported in json def:
							// Array Of Primitive Types
							// List<Primitive Types?>
							// Dictionary of Primitive Types
							
							if (current != null && current.GetType() == typeof(List<object>) && jr.TokenType != JsonToken.Null)
								(current as List<object>).Add(jr.Value);
							else if (current != null && current.GetType() == typeof(Dictionary<string, object>))
							{
								if (jr.Value != null && jr.TokenType != JsonToken.Null)
									(current as Dictionary<string, object>)[lastName] = jr.Value;
								else	
									(current as Dictionary<string, object>)[lastName] = null;
								lastName = null;
							}
							// A document that is a single scalar has no container; its value is
							// returned, taken here since the reader clears it once it reaches the end.
							else if (current == null)
								current = jr.Value;
							
							break;
					}
				}
			}
		}
		// A stream that ends with a container still open leaves it on the stack and is rejected
		// here.
		if (stack.Count != 0)
		{
			throw new UnityEngine.UnityException("Error Parsing JSON: stack not empty");
		}
	
		stack.Clear();
		return (T)current;
	}
	
	
	
	
	//Filesystem Helpers
	public static bool FileExists(string path)
	{
		return File.Exists(path);
	}
	
	public static bool DirectoryExists(string path)
	{
		return Directory.Exists(path);
	}
	
	public static void DeleteDirectory(string path, bool recursive)
	{
		
		Directory.Delete(path, true);
	}
	
	public static void CreateDirectory(string path)
	{
		Directory.CreateDirectory(path);
	}
	
	public static void DeleteFile(string path)
	{
		File.Delete(path);
	}
	
	public static void CopyFile(string source, string dest, bool overwrite)
	{
		File.Copy(source,dest,overwrite);
	}
	
	
	
	public static string CombinePath(string dir, string filename)
	{
		return Path.Combine(dir, filename);
	}
	
	/// <summary>
	/// StringSplitOptions.None keeps empty pieces: "a,,b" split on "," gives "a", "", "b".
	/// </summary>
	public static string[] SplitString(string theString, string separator)
	{
		return theString.Split(new string[]{separator}, StringSplitOptions.None);
	}
	
	public static void WriteJSONToFile(object theObject, string path)
	{
		string json = ToJSON(theObject);
		File.WriteAllText(path, json);
	}
	
	public static T GetObjectFromJSON <T>(string path)
	{
		// Reads the whole file into memory before parsing, so the file must exist and hold JSON
		// whose root matches T.
		string json = File.ReadAllText(path);
		return Parse<T>(json);
	}
}
