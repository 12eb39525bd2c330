/*
 * A list of key–value pairs used as a dictionary: the indexer's getter scans the pairs in order
 * and returns the first match, and its setter removes every pair with that key before appending
 * the new one, so one key appears at most once after any set.
 */
namespace CopyRecordSettingsAreaNew.CrmService {
    
    public class DataCollection : System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> {
        
        public object this[string key] {
            get {
                foreach (System.Collections.Generic.KeyValuePair<string, object> pair in this) {
                    if ((pair.Key == key)) {
                        return pair.Value;
                    }
                }
                // A missing key throws, as a dictionary does, instead of giving null; call
                // ContainsKey first when the key may be absent.
                throw new System.Collections.Generic.KeyNotFoundException("The given key was not present in the dictionary.");
            }
            set {
                // Setting a key moves it to the end: setting a on the pairs [a, b] gives [b, a].
                this.RemoveAll(pair => (pair.Key == key));
                this.Add(new System.Collections.Generic.KeyValuePair<string, object>(key, value));
            }
        }
        
        public bool ContainsKey(string key) {
            return this.Exists(pair => (pair.Key == key));
        }
    }
}
