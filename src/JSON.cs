/*
 * Parses a JSON object string into nested Hashtables (for objects) and ArrayLists (for arrays) in
 * a single pass over the characters, keeping every scalar as a string. hashStack remembers the
 * enclosing container for each open bracket, and on each close result or listStack is switched
 * back to it; isList says which of the two is current. Characters outside quotes that are not
 * structural, spaces included, are appended to the value text.
 */
using UnityEngine;
using System.Collections;

public class JSON : MonoBehaviour {
	/// <summary>
	/// Every value, quoted or not, is stored as a string. Null json throws at json.Length; an empty
	/// string yields an empty table.
	/// </summary>
	public static Hashtable ParseJSON (string json) {
		Hashtable result = new Hashtable();
		ArrayList hashStack = new ArrayList();
		ArrayList listStack = new ArrayList();

		char quote = "\""[0];

		bool inQuotes = false;
		bool storedQuotes = false;

		string current = string.Empty;
		string key = string.Empty;
		bool isList = false;

		// The loop skips the first and last characters, taking them as the outer braces: for
		// {"a":"b"} (length 9) it reads only i = 1..7.
		for (int i = 1; (i < (json.Length - 1)); i++) {
			char c = json[i];

			if(c == quote){
				if(inQuotes == true){
					inQuotes = false;
					storedQuotes = true;
				}else{
					inQuotes = true;
					current = string.Empty;
				}
			}else if(inQuotes == true){
				current += c;
			}else if(c == "{"[0]){
				if(isList){
					result = new Hashtable();
					listStack.Add(result);
					hashStack.Add(listStack);
					isList = false;
				}else{
					result[key] = new Hashtable();
					hashStack.Add(result);
					result = (Hashtable)result[key];
					key = string.Empty;
				}
			}else if(c == "["[0]){
				if(isList){
					listStack.Add(new ArrayList());
					hashStack.Add(listStack);
					listStack = (ArrayList)listStack[listStack.Count - 1];
				}else{
					listStack = new ArrayList();
					hashStack.Add(result);
					result[key] = listStack;
					key = string.Empty;
				}
				isList = true;
			}else if(c == "]"[0] || c == "}"[0]){
				// storedQuotes lets an empty quoted value "" be stored, which checking current
				// alone could not show.
				if(storedQuotes || current != string.Empty){
					if(isList){
						listStack.Add(current);
					}else{
						result[key] = current;
						key = string.Empty;
					}
					storedQuotes = false;
					current = string.Empty;
				}

				object parent = hashStack[hashStack.Count - 1];
				hashStack.RemoveAt(hashStack.Count - 1);

				if(parent is Hashtable){
					result = (Hashtable)parent;
					isList = false;
				}else{
					listStack = (ArrayList)parent;
					isList = true;
				}
			}else if(c == ":"[0]){
				key = current;
				storedQuotes = false;
				current = string.Empty;
			}else if(c == ","[0]){
				if(storedQuotes || current != string.Empty){
					if(isList){
						listStack.Add(current);
					}else{
						result[key] = current;
						key = string.Empty;
					}
					storedQuotes = false;
					current = string.Empty;
				}
			}else{
				current += c;
			}
		}

		// The last value before the closing brace is only flushed here, because the loop never
		// visits that brace.
		if(storedQuotes || current != string.Empty){
			if(isList){
				listStack.Add(current);
			}else{
				result[key] = current;
				key = string.Empty;
			}
			storedQuotes = false;
		}
		return result;
	}
}
