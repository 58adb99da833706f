/*
 * Guards changes to the player-data types with two static flags shared by every object:
 * CheckIfExecutedOnServer throws unless at least one of them is true. SecurityCheckList<T> runs
 * that same check before each list mutation it declares, so callers must raise IsExecutingOnServer
 * or IsPlayerDataInitializing before editing or loading data.
 */
using System;
using System.Collections.Generic;

public class ServerSecurityCheck
{
    /// <summary>
    /// Private, so code outside ServerSecurityCheck can catch it only as a plain Exception.
    /// </summary>
    private class NotExecutedOnServerException : Exception
    {
        public NotExecutedOnServerException() : base("Will not be executed on server.")
        {
        }
    } 

    /// <summary>
    /// Static, so setting either flag lifts the check for every object on every thread until it is
    /// cleared again.
    /// </summary>
    public static bool IsPlayerDataInitializing;
    public static bool IsExecutingOnServer;

    public static void CheckIfExecutedOnServer()
    {
        // Either flag on its own is enough; the exception is thrown only when both are false.
        if (!IsExecutingOnServer && !IsPlayerDataInitializing)
            throw new NotExecutedOnServerException();
    }
}

/// <summary>
/// These members hide List&lt;T&gt; with new rather than override it, so the check runs only when
/// the call's static type is SecurityCheckList&lt;T&gt;; the same call made through a
/// List&lt;T&gt;, IList&lt;T&gt; or ICollection&lt;T&gt; reference reaches the base member
/// directly. Count, enumeration and other reads are not checked.
/// </summary>
public class SecurityCheckList<T> : List<T>
{
    public new void Add(T item){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Add(item);
    }
    public new void AddRange(IEnumerable<T> collection){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.AddRange(collection);
    }
    public new void Clear(){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Clear();
    }
    public new void Insert(int index, T item){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Insert(index, item);
    }
    public new void InsertRange(int index, IEnumerable<T> collection){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.InsertRange(index, collection);
    }
    public new bool Remove(T item){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        return base.Remove(item);
    }
    public new int RemoveAll(Predicate<T> match){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        return base.RemoveAll(match);
    }
    public new void RemoveAt(int index){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.RemoveAt(index);
    }
    public new void RemoveRange(int index, int count){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.RemoveRange(index, count);
    }
    public new void Reverse(){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Reverse();
    }
    public new void Reverse(int index, int count){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Reverse(index, count);
    }
    public new void Sort(){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Sort();
    }
    public new void Sort(Comparison<T> comparison){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Sort(comparison);
    }
    public new void Sort(IComparer<T> comparer){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Sort(comparer);
    }
    public new void Sort(int index, int count, IComparer<T> comparer){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.Sort(index, count, comparer);
    }
    /// <summary>
    /// Only the setter is checked, so reading by index works even with both flags false.
    /// </summary>
    public new T this[int index]{
        get { return base[index]; }
        set {
            ServerSecurityCheck.CheckIfExecutedOnServer();
            base[index] = value;
        }
    }
    public new void TrimExcess(){
        ServerSecurityCheck.CheckIfExecutedOnServer();
        base.TrimExcess();
    }
}
