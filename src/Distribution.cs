/*
 * Holds named integer weights and picks one at random in proportion to them. Entries go in through
 * Add, which clamps negative weights to zero and rejects duplicate keys. The Update overloads
 * replace an entry by removing and re-adding it. Sort rolls a number from 0 to 100 and walks the
 * entries accumulating weights, so each key's chance follows its share of 100.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Distribution : IDistribution<string, int>
{
    public const string NONE = "None";
    private Dictionary<string, int> probabilities;

    public Distribution()
    {
        Clear();
    }

    /// <summary>
    /// Copies each pair into this instance's own dictionary through Add, clamping negatives; Clone
    /// relies on this to get an independent copy.
    /// </summary>
    public Distribution(Dictionary<string, int> probabilities) : this()
    {
        Add(probabilities);
    }

    public void Add(string key, int val)
    {
        Add(key, val, true);
    }

    public void Add(Dictionary<string, int> probabilities)
    {
        foreach(KeyValuePair<string, int> pair in probabilities)
        {
            Add (pair.Key, pair.Value, false);
        }
    }

    public bool Remove(string key)
    {
        return Remove(key, true);
    }
    /// <summary>
    /// Replaces or creates the entry: removing a missing key does nothing, so this works whether or
    /// not key exists.
    /// </summary>
    public void Update(string key, int item)
    {
        Remove(key, false);
        Add(key, item, false);
    }
    /// <summary>
    /// Parses an edit string. A string containing '=' sets the weight, otherwise '-' or '+' adjusts
    /// the current weight, and anything else sets it. E.g. current 30 with "-10" gives 20, with
    /// "+5" gives 35, and "=40" gives 40. Text that fails to parse is logged and the entry is left
    /// unchanged.
    /// </summary>
    public void Update(string key, string item)
    {
        char[] split = new char[] { ' ', '=' };
        int val = 0;
        string operation;

        try
        {
            operation = item.Contains("=") ? "=" : item.Contains("-") ? "-" : item.Contains("+") ? "+" : "=";
            // Only spaces and '=' are trimmed from the front; a leading sign stays for
            // Int32.Parse, so the parsed value already carries the direction of a +/- change.
            val = Int32.Parse(item.TrimStart(split).Trim());
        }

        catch (Exception err)
        {
            Debug.LogError(err.Message);
            return;
        }

        int probability;
        int newProb = val;

        switch (operation)
        {
            case "+":
            // A relative change to a missing key falls back to the parsed value itself; a result
            // below zero is clamped to 0 by Add.
            case "-": if (probabilities.TryGetValue (key, out probability)) { newProb = probability + val; } break;
            case "=": newProb = val; break;
        }

        Update(key, newProb);
    }

    public void Update(Dictionary<string, int> probabilities)
    {
        foreach (KeyValuePair<string, int> pair in probabilities)
        {
            Remove(pair.Key, false);
            Add(pair.Key, pair.Value, false);
        }
    }

    /// <summary>
    /// Throws for a key that is not present, as the dictionary indexer does.
    /// </summary>
    public int Value(string key)
    {
        return probabilities[key];
    }

    public void Clear()
    {
        probabilities = new Dictionary<string, int>();
    }

    public Distribution Clone()
    {
        return new Distribution(probabilities);
    }

    /// <summary>
    /// Example: {A: 30, B: 70} with a roll of 45 passes A at 30 and returns B at 100. Entries are
    /// walked in the dictionary's enumeration order, and if the weights total less than the roll
    /// the result is null.
    /// </summary>
    public string Sort()
    {
        float acc = 0;
        float threshold = UnityEngine.Random.value * 100;

        foreach (KeyValuePair<string, int> pair in probabilities)
        {
            acc += pair.Value;
            if (acc >= threshold) { return pair.Key; }
        }

        return null;
    }

    public override string ToString()
    {
        List<string> l = new List<string>();
        foreach (KeyValuePair<string, int> pair in probabilities)
        {
            l.Add("\"" + pair.Key + "\" :  " + pair.Value);
        }
        return "[ " + String.Join(", ", l.ToArray()) + " ]";
    }

    /// <summary>
    /// Dictionary.Add throws on an existing key, so callers that may repeat a key go through
    /// Update.
    /// </summary>
    private void Add(string key, int item, bool mustNormalize)
    {
        item = Mathf.Max(item, 0);
        probabilities.Add(key, item);
    }

    private bool Remove(string key, bool mustNormalize)
    {
        return probabilities.Remove(key);
    }
}
