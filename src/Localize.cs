using UnityEngine;
using System.Runtime.CompilerServices;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Reads key/value text in properties-file style from a Resources TextAsset into one static
/// dictionary shared by all callers.
/// </summary>
public class Localize : MonoBehaviour {
	private const string keyValueSeparators = "=: \t\r\n\f";
	private const string strictKeyValueSeparators = "=:";
	private const string whiteSpaceChars = " \t\r\n\f";
	private const string missingValue = "???";
	private static StringReader reader;
	private static Dictionary<string, string> properties;
	public static Localize instance = new Localize();
	#region Public methods
	/// <summary>
	/// Loads string resources from the specified bundle.
	/// </summary>
	/// <param name="messageBundle">
	/// A <see cref="System.String"/> must be in Resources folder.
	/// </param>
	/// <returns>
	/// A <see cref="System.Boolean"/>
	/// </returns>
	public static bool initI18nSupport(string messageBundle)
	{
		// Any exception is logged and swallowed. The result then depends only on whether the
		// dictionary was created. A failure partway through still returns true and keeps the
		// entries read so far.
		try
		{
				var tf = Resources.Load(messageBundle) as TextAsset;
			if(tf != null)
			{
					// Every load replaces the dictionary, so keys from a bundle loaded earlier are
					// dropped.
					reader = new StringReader(tf.text);
					properties = new Dictionary<string, string>();
					load();

			}
			else return false;
		}
		catch(System.Exception ex)
		{
			Debug.Log(ex.StackTrace);
		}
			return properties!=null;

	}

	/// <summary>
	/// Loads string resources from the default bundle.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Boolean"/>
	/// </returns>
	public static bool initI18nSupport()
	{
		// The default bundle is the TextAsset "cf" in a Resources folder.
		return initI18nSupport("cf");
	}
	
	/// <summary>
	/// Gets the string.
	/// </summary>
	/// <returns>
	/// This method will return 3 question marks if the specified key is not found.
	/// </returns>
	/// <param name='key'>
	/// Key. A <see cref="System.String"/>
	/// </param>
	public static string getString(string key)
	{
		// Loads lazily on first lookup. If loading fails, each later call tries again and returns
		// "???".
		if(properties == null)
		{
			if(!initI18nSupport())
				return missingValue;
		}
		try{
				// The indexer throws KeyNotFoundException for an unknown key, and that is answered
				// with "???".
				string value = properties[key];
			if(value != null)
			{
				return value;
			}
		}
		catch(KeyNotFoundException){
			return missingValue;
		}
		return missingValue;
	}
	#endregion

	#region Private mothods
		/// <summary>
		/// Reads the stream reader into the string.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		private static void load()
		{
			string input;
		// One logical line per pass. Blank lines are skipped, and so are lines whose first
		// non-whitespace character is # or !.
		for(;;)
		{
				input = readLine();
		        if(input == null){
		            break;
		        }
		        if (input.Length > 0)
		        {
					var lineLength = input.Length;
					var position = 0;
					for(; position < lineLength; position++)
					{
						if(whiteSpaceChars.IndexOf(input[position])==-1)
						break;
					}
					if(position == lineLength) continue;
					switch(input[position])
					{
						case '#': continue;
						case '!': continue;
					}
					// An odd number of trailing backslashes joins the next line. The final
					// backslash and the next line's leading whitespace are removed, so "a=b\"
					// followed by "   c" becomes "a=bc". At end of input, only the backslash is
					// removed.
					while(continueLine(input))
					{
							var item = readLine();
						if(item == null)
						{
							item = string.Empty;
						}
							string result = input.Substring(0, (lineLength - 1));
							int p=0;
							while(p < item.Length)
							{
								if(whiteSpaceChars.IndexOf(item[p])==-1)
									break;
								p++;
							}
							item = item.Substring(p);
							input = result+item;
							lineLength = input.Length;
					}

					int keyEnd;
					// The key ends at the first separator not escaped by a backslash. "a\ b=c"
					// gives the raw key "a\ b", which loadConvert turns into "a b".
					for (keyEnd = position; keyEnd < lineLength; keyEnd++){
						var charTest = input[keyEnd];
						if (charTest == '\\')
						{
							keyEnd++;
						}
						else if (keyValueSeparators.IndexOf(charTest) != -1){
								break;
						}
					}

		            // Skip whitespace, at most one '=' or ':', then whitespace again. Both "key =
		            // value" and "key value" give the key "key" and the value "value".
		            int index;
					for(index = keyEnd; index < lineLength; index++)
					{
						if(whiteSpaceChars.IndexOf(input[index])==-1)
							break;
					}
					if(index < lineLength){
						if(strictKeyValueSeparators.IndexOf(input[index])!=-1) index++;
					}
					for(; index < lineLength; index++)
					{
						if(whiteSpaceChars.IndexOf(input[index])==-1)
							break;
					}
					string key = input.Substring(position, keyEnd - position);
					string value;
					// A line with no separator gets an empty value.
					if(keyEnd < lineLength) value = input.Substring(index, (lineLength - index));
					else  value = string.Empty;

					key = loadConvert(key);
					value = loadConvert(value);

					// A duplicate key keeps the value read last.
					properties[key] = value;
				}
		}
		}
	/// <summary>
	/// Reads a line.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	private static string readLine()
		{
			return reader.ReadLine();
		}
	/// <summary>
	/// Determines whether one String is a continuation by looking at the number of backslashes
	/// at the end of the <code>input</code>.  If there is an odd number, then the <code>input</code>
	/// is a continuation.
	/// </summary>
	/// <returns>
	/// <c>true</c> if the specified input is continuation; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='input'>
	/// The line to check.
	/// </param>
	private static bool continueLine(string input)
		{
			int i, j;
			// Counts the trailing backslashes. Two of them are an escaped literal backslash, not a
			// continuation.
			for(i = 0, j = input.Length-1;( j>=0 )&& (input[j--]=='\\');i++){}
			return (i%2)==1;
		}
	/// <summary>
	/// Convert encoded Unicode values into the equivalent characters.
	/// </summary>
	/// <param name='theString'>
	/// The String to convert
	/// </param>
	private static string loadConvert(string theString)
		{
			char aChar;
			int len = theString.Length;
			System.Text.StringBuilder outBuffer =  new System.Text.StringBuilder(len);

			int x = 0;
			while(x < len){
				aChar = theString[x++];
				if(aChar == '\\'){
					aChar = theString[x++];
					if(aChar == 'u'){
			            // Read the xxxx
			            int value = 0;
					for(int i=0;i<4;i++){
						// An escape cut short by the end of the text reads as a bad digit.
						aChar = x < len ? theString[x++] : '\0';
							switch (aChar){
			                  case '0':
			                  case '1':
			                  case '2':
			                  case '3':
			                  case '4':
			                  case '5':
			                  case '6':
			                  case '7':
			                  case '8':
			                  case '9':
									value = (value << 4) + aChar - '0';
									break;
								case 'a':
								case 'b':
								case 'c':
								case 'd':
								case 'e':
								case 'f':
									value = (value << 4) + 10 + aChar - 'a';
									break;
								case 'A':
								case 'B':
								case 'C':
								case 'D':
								case 'E':
								case 'F':
									value = (value << 4) + 10 + aChar - 'A';
									break;
								default:
									return missingValue;
							}
						}
						outBuffer.Append((char)value);
					}
					else{
						if (aChar == 't') aChar = '\t';
			            else if (aChar == 'r') aChar = '\r';
			            else if (aChar == 'n') aChar = '\n';
			            else if (aChar == 'f') aChar = '\f'; 
						outBuffer.Append(aChar);
					}
				}else{
					outBuffer.Append(aChar);
				}
		        }
			return outBuffer.ToString();
		}
	#endregion

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}
