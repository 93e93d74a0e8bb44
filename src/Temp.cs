/*
 * Pairs empty Unity lifecycle callbacks with two private helpers: one reverses a string, the other
 * raises an integer to a power by repeated multiplication.
 */
using UnityEngine;

public class Temp : MonoBehaviour
{
    public int n;
    public int x;
    public string text;

    void Awake()
    {

    }
    void OnEnable()
    {
    }
    // Start is called before the first frame update
    void Start()
    {   
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnDisable()
    {

    }
    string RevertText(string t)
    {
        char[] charText = new char[t.Length];
        int a = 0;
        for (int i = t.Length - 1; i >= 0; i--)
        {
            charText[a] = t[i]; // data terbalik
            a++;
        }
        string s = new string(charText);
        return s;
    }

    int PowerOfN(int n, int x)
    {
        int result = n;
        if (x == 0)
        {
            result = 1;
        }
        else if (x == 1)
        {
            result = n;
        }
        else
        {
            // For n = 2 and x = 3, result starts at 2 and the loop runs twice, giving 8; a
            // negative x skips the loop and returns n.
            for (int i = 1; i < x; i++)
            {
                result *= n;
            }
        }
        
        return result;
    }

    
}
