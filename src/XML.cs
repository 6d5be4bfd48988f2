using UnityEngine;
using System.Collections;

public class XMLNode : System.Collections.Hashtable {
    public XMLNode() {
    }

    public XMLNodeList GetNodeList(string path) {
        return (XMLNodeList)GetObject(path);
    }

    public XMLNode GetNode(string path) {
        return (XMLNode)GetObject(path);
    }

    public string GetValue(string path) {
        return GetObject(path) as string;
    }

    // Get a value or object
    private object GetObject(string path) {
        // Break up by '>'
        string[] pathElements = path.Split('>');

        // Mark down initial board
        XMLNode hash = this;
        XMLNodeList list = null;

        // Whether or not we're on a list element
        bool list_mode = false;

        // Seek into the hash
        object obj = null;
        for(int i = 0; i < pathElements.Length; i++) {
            // If we're looking in an array
            if(list_mode == true) {
                // A non-numeric part throws FormatException, and an index outside the list throws
                // ArgumentOutOfRangeException.
                obj = hash = (XMLNode)list[int.Parse(pathElements[i])];
                list_mode = false;
            } else {
                // Hashtable returns null for a missing key, so an unknown name yields null.
                obj = hash[pathElements[i]];
                // The value must actually be an XMLNodeList, or the cast throws.
                if(obj is System.Collections.ArrayList) {
                    list = (XMLNodeList)obj;
                    list_mode = true;
                } else {
                    // Only complain when not last element
                    if(i != pathElements.Length -1) {
                        string tempPath = string.Empty;
                        for(int j = 0;j <= i;j++) {
                            tempPath = tempPath + ">" + pathElements[j];
                        }
                        Debug.Log("xml path search truncated. Wanted: " + path + " got: " + tempPath);
                    }
                    // A value that is not a list ends the walk; remaining path parts are ignored
                    // and only logged.
                    return obj;
                }
            }
        }

        // If we ended up looking in a list
        if(list_mode == true) {
            // A path ending on a list returns the whole list.
            return list;
        }

        // Return the hash
        return hash;
    }

}
public class XMLNodeList : System.Collections.ArrayList {
    public XMLNodeList() {
    }
}
