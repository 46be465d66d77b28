/*
 * Hands the configured resource name to the assigned xmlParser's Initialize once, when the
 * component starts.
 */
using UnityEngine;

public class Example_ZXMLParser : MonoBehaviour {

    public ZXMLParser xmlParser;
    public string parserfilename = "Config";
    
    private void Start()
    {
        Test_Parser();
    }
    
    void Test_Parser()
    {
        xmlParser.Initialize(parserfilename);
    }
}
