/*
 * Describes a keyed collection of struct values named probabilities, with comparable keys, add,
 * update, remove, lookup, and a Sort returning one key.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IDistribution<K, T> where K : System.IComparable<K> where T : struct {
    void Add(K key, T probability);
    void Add(Dictionary<K, T> probabilities);
    
    void Update(K key, T probability);
    void Update(Dictionary<K, T> probabilities);
    
    bool Remove(K key);
    void Clear();
    
    string ToString();
    
    T Value(K key);
    
    K Sort();
}
