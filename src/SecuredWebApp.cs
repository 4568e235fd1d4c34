/*
 * Restricts where the build may run: on Awake it compares Application.absoluteURL and
 * Application.srcValue against each entry in authorizedContexts and returns once one entry matches
 * both. If none match, it loads the scene named hackedSceneName. In the editor the check is
 * skipped.
 */
using System;
using UnityEngine;

[Serializable]
public class AuthorizedContext
{
    /// <summary>
    /// Each entry pairs a URL and a src value with how each is compared, and both must match within
    /// the same entry.
    /// </summary>
    public String      absoluteURL = null;
    public ContextComparisonMethod absoluteURLComparisonMethod;
    public String      srcValue    = null;
    public ContextComparisonMethod srcValueComparisonMethod;
}

public class SecuredWebApp : MonoBehaviour
{
    public AuthorizedContext[] authorizedContexts = null;
    public String hackedSceneName = "Hacked";

    void Awake ()
    {
        if(Application.isEditor) return;
        
        bool validAbsoluteURL = false;
        bool validSrcValue    = false;
        
        // An empty array matches nothing and leads to loading the hacked scene, while a null array
        // throws here.
        foreach(AuthorizedContext authorizedContext in authorizedContexts)
        {
            // A method matching none of these cases keeps the flag from the previous entry.
            switch(authorizedContext.absoluteURLComparisonMethod)
            {
                case ContextComparisonMethod.Equals:
                    validAbsoluteURL = Application.absoluteURL.Equals(authorizedContext.absoluteURL);
                    break;
                case ContextComparisonMethod.StartsWith:
                    validAbsoluteURL = Application.absoluteURL.StartsWith(authorizedContext.absoluteURL);
                    break;
                case ContextComparisonMethod.EndsWith:
                    validAbsoluteURL = Application.absoluteURL.EndsWith(authorizedContext.absoluteURL);
                    break;
            }

            switch(authorizedContext.srcValueComparisonMethod)
            {
                case ContextComparisonMethod.Equals:
                    validSrcValue = Application.srcValue.Equals(authorizedContext.srcValue);
                    break;
                case ContextComparisonMethod.StartsWith:
                    validSrcValue = Application.srcValue.StartsWith(authorizedContext.srcValue);
                    break;
                case ContextComparisonMethod.EndsWith:
                    validSrcValue = Application.srcValue.EndsWith(authorizedContext.srcValue);
                    break;
            }

            if(validAbsoluteURL && validSrcValue) return; // We have authority...

            // Otherwise, fire the hacked level...
        }
        
        // Skips the load when the hacked scene is already active.
        if (Application.loadedLevelName != hackedSceneName) {
            Application.LoadLevel(hackedSceneName);
        }
    }
}
