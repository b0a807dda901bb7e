/*
 * Keeps friends' display names and profile pictures in PlayerPrefs, keyed by a per-friend id, and
 * downloads a picture only when none is stored for that id. A picture is stored as base64 text of
 * its PNG bytes, plus its width and height under separate keys. The request methods check the
 * store first, then start a coroutine that waits for the download and passes the result to
 * SaveProfile. Callers reach the component through GetInstance, which only works after Start has
 * run.
 */
using UnityEngine;
using System.Collections;


public class UserProfileImageManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so GetInstance returns null until then, and the last instance to start
    /// replaces any earlier one.
    /// </summary>
    static UserProfileImageManager _instance;
    const string LOG_PREFIX = "MY_UserProfileImageManager ";
    const string USER_PROFILE_IMAGE_RECORD_PREFIX = "UserProfileImageRecordPre-";
    const string USER_PROFILE_IMAGE_WIDTH_PREFIX = "UserProfileImageWidthPre-";
    const string USER_PROFILE_IMAGE_HEIGHT_PREFIX = "UserProfileImageHeightPre-";
	const string USER_PROFILE_NAME_PREFIX = "UserProfileNamePre-";   
    void Start()
    {
        _instance = this;
    }    
    
    public static UserProfileImageManager GetInstance ()
    {
        return _instance;
    }
    
    
	public string GetFriendNameById(string fid) {
		string name = PlayerPrefs.GetString(USER_PROFILE_NAME_PREFIX + fid , string.Empty);
		// A missing key reads back as the empty default, so friends with no saved name show "..."
		// instead of a blank.
		if (name== null || name.Equals(string.Empty)) {
			return "...";
		}	
		return name;
	}
	
    public bool IsHaveProfile (string fid)
    {
        string str = PlayerPrefs.GetString(USER_PROFILE_IMAGE_RECORD_PREFIX+fid , string.Empty);
        if (str== null || str.Equals(string.Empty)) {
            return false;
        }
        return true;
    }
    
    public Texture2D GetProfile (string fid)
    {
        // Every call builds a new Texture2D from the stored PNG, so callers that fetch the same id
        // repeatedly get separate textures.
        string str = PlayerPrefs.GetString(USER_PROFILE_IMAGE_RECORD_PREFIX+fid , null);
        if (str== null ||  str.Equals(string.Empty)) {
            return null;
        }
        int width = PlayerPrefs.GetInt (USER_PROFILE_IMAGE_WIDTH_PREFIX+fid);
        int height = PlayerPrefs.GetInt (USER_PROFILE_IMAGE_HEIGHT_PREFIX+fid);
        byte[] b = System.Convert.FromBase64String (str);
        // The saved width and height only size the starting texture, because LoadImage resizes it
        // to the decoded PNG.
        Texture2D friendIcon = new Texture2D (width,height);
        friendIcon.LoadImage (b);
        return friendIcon;
    }
    
	public void SaveFriendName(string fid, string name) {
		PlayerPrefs.SetString(USER_PROFILE_NAME_PREFIX + fid, name);
		PlayerPrefs.Save ();
	}
    public void SaveProfile (string fid,Texture2D texture)
    {
        Debug.Log("UserProfileImageManager  SaveProfile  enter");          
        byte[] pngBytes = texture.EncodeToPNG ();                
        string _64base = System.Convert.ToBase64String (pngBytes);     
        Debug.Log("UserProfileImageManager  SaveProfile length="+_64base.Length);
        // Three keys are written per id, and Save flushes them to disk at once so they are not
        // lost if the app quits.
        PlayerPrefs.SetString(USER_PROFILE_IMAGE_RECORD_PREFIX+fid , _64base);
        PlayerPrefs.SetInt (USER_PROFILE_IMAGE_WIDTH_PREFIX+fid ,texture.width);
        PlayerPrefs.SetInt (USER_PROFILE_IMAGE_HEIGHT_PREFIX+fid , texture.height);
        Debug.Log("UserProfileImageManager  SaveProfile width="+texture.width);
        Debug.Log("UserProfileImageManager  SaveProfile width="+texture.height);
        PlayerPrefs.Save();       
    }
    
    public void RequestProfileByMyID (string fid)
    {
		// Both the cache check and the saved key use the fixed id "me", so fid only shapes the
		// request URL, and once a "me" picture exists later calls do nothing.
		if (IsHaveProfile ("me")) {
			return ;
		}
		StartCoroutine (RequestProfileByMyIDCo(fid));    
    }
    
    IEnumerator RequestProfileByMyIDCo (string fid)
    {
        string url="https://graph.facebook.com/"+fid+"/picture";        
        WWW www = new WWW (url);
        // Yielding the WWW object suspends the coroutine until the download ends; a failed request
        // is logged and saves nothing, so a later call fetches again.
        yield return www;
        Debug.Log ("RequestProfileByURLCo  www error == "+www.error);
        SaveDownloadedProfile ("me", www);
    }
    
    public void RequestProfileByURL (string fid, string url)
    {
         Debug.Log("MY_UserProfileImageManager RequestProfileByURL  fid="+fid);
         // A stored picture counts as current, so a friend's new picture is never fetched while
         // the old one is saved.
         if (IsHaveProfile (fid)) {
            Debug.Log("MY_UserProfileImageManager RequestProfileByURL  fid have the profile");
            return;
         }
         StartCoroutine (RequestProfileByURLCo(fid, url));
    }  
    
    IEnumerator RequestProfileByURLCo (string fid,string url)
    {
        Debug.Log("MY_UserProfileImageManager RequestProfileByURLCo  fid="+fid);
        WWW www = new WWW (url);
        yield return www;
        Debug.Log ("MY_UserProfileImageManager RequestProfileByURLCo  www error == "+www.error);
        SaveDownloadedProfile (fid, www);
    }

    /// <summary>
    /// Saves a finished download's picture under fid, unless the request failed, then releases the
    /// texture copy and the download.
    /// </summary>
    void SaveDownloadedProfile (string fid, WWW www)
    {
        if (string.IsNullOrEmpty (www.error)) {
            Texture2D texture = www.texture;
            if (texture != null) {
                SaveProfile (fid, texture);
                Destroy (texture);
            }
        }
        www.Dispose ();
    }
    
    public void LoadFriendImgFromID (string fid)
    {
        Debug.Log("MY_UserProfileImageManager LoadFriendImgFromID  fid="+fid);
        if(IsHaveProfile(fid)){
            Debug.Log("MY_UserProfileImageManager LoadFriendImgFromID  fid have the profile");
            return;                                       
        }                     
    }    
    
}
