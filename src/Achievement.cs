/*
 * Defines a single achievement: a title, a description, a condition and a flag for whether it has
 * been earned. The flag only ever turns on, and the condition is rechecked on each call until it
 * does.
 */
using System;
using UnityEngine;

public class Achievement 
{
    public string title;
    public string description;
    public Predicate<object> requirement;
    public bool achieved;

    public Achievement(string title, string description, Predicate<object> requirement)
    {
        this.title = title;
        this.description = description;
        this.requirement = requirement;
    }

    public void UpdateCompletion()
    {
        if (achieved) return;
        if (RequirementsMet())
        {
            Debug.Log(title+": "+ description);
            achieved = true;
        }
    }

    public bool RequirementsMet()
    {
        // The predicate is always given null here, so a condition has to read its data from the
        // state it captured.
        return requirement(null);
    }
}
