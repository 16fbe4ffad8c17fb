/*
 * Sends an HTTP request with Unity's WWW inside a coroutine and passes the outcome to a callback.
 * ParseRequest starts the coroutine on this component, and Request waits for the transfer, logs
 * it, then reports either success with the body or failure with a message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public  class ParseRequester : MonoBehaviour
{
    public void ParseRequest( string url,byte[] data,Dictionary<string,string> headers,Action<bool,string> resultCallback )
    {
        StartCoroutine( Request( url,data,headers,resultCallback ) );
    }

    IEnumerator Request(string url,byte[] data,Dictionary<string,string> headers,Action<bool,string> resultCallback )
    {
        Debug.Log( "GARLEVAN API: url: " + url );
        WWW w = new  WWW( url,data,headers);

        // Suspends until the transfer ends, so error and text are read only once it has finished.
        yield return w;
        if ( !string.IsNullOrEmpty( w.error ) )
        {
            string msg = "GARLEVAN API:" + w.error;
            Debug.LogError( msg );
            // Any body that came back with the error is added to the failure message.
            if (!string.IsNullOrEmpty( w.text ) )
            {
                Debug.Log( "GARLEVAN API:" + w.text  );
                msg += ", text: " + w.text;
            }
            // A null callback is allowed, and then the result is only logged.
            if(resultCallback!=null)
            {
                resultCallback(false,msg);
            }
        }
        else
        {
            Debug.Log( "GARLEVAN API: Success: " + w.text  );
            if(resultCallback!=null)
            {
                resultCallback(true,w.text);
            }
        }
    }

}
