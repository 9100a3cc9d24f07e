/*
 * Keeps a single listener alive across scene loads. While it is enabled, it hooks twelve static
 * AdmobAdAgent ad and interstitial events to handlers that only write a log line. Awake decides
 * which instance survives and calls AdmobAd.Instance(). OnEnable and OnDisable add and remove the
 * same twelve handlers, so the subscriptions follow the component's enabled state.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour
{

    /// <summary>
    /// Set to true here and never changed in the shown code, so every handler below logs.
    /// </summary>
    private bool _debug = true;

    /// <summary>
    /// Static, so all instances share it. The first Awake sets it and nothing here clears it, so
    /// any later listener is destroyed even if the first one is gone.
    /// </summary>
    private static bool _instanceFound = false;
    
    void Awake()
    {        
        // Any listener after the first removes its whole GameObject and returns before
        // DontDestroyOnLoad or the AdmobAd call.
        if ( _instanceFound )
        {        
            Destroy( gameObject );
            return;
        }

        _instanceFound = true;
        
        // Only the surviving instance is kept across scene loads, which lets its subscriptions
        // outlive the scene it started in.
        DontDestroyOnLoad( this );
        
        AdmobAd.Instance();
    }
  
    void OnEnable()
    {
        // Each += here has a matching -= in OnDisable. Adding an event to one list but not the
        // other leaves a handler attached to a disabled or destroyed component.
        AdmobAdAgent.OnReceiveAd += OnReceiveAd;

        AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
        
        AdmobAdAgent.OnPresentScreen += OnPresentScreen;
        
        AdmobAdAgent.OnDismissScreen += OnDismissScreen;

        AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;

        AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;

        AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
        
        AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
        
        AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;

        AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;

        AdmobAdAgent.OnAdShown += OnAdShown;

        AdmobAdAgent.OnAdHidden += OnAdHidden;

    }
  
    void OnDisable()
    {
        AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
        
        AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
        
        AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
        
        AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
        
        AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;

        AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;

        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
        
        AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
        
        AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
        
        AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;

        AdmobAdAgent.OnAdShown -= OnAdShown;
        
        AdmobAdAgent.OnAdHidden -= OnAdHidden;
    }
    
    void OnReceiveAd()
    {
        // All handlers share this gate, and each message is prefixed with the class name from
        // GetType().
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnReceiveAd() Fired." );
        }
    }

    void OnFailedToReceiveAd( string err )
    {
        if ( _debug )
        {
            // The failure handlers append the error string passed by the event unchanged.
            Debug.Log( GetType() + " - OnFailedToReceiveAd() Fired. Error: " + err );
        }
    }

    void OnPresentScreen()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnPresentScreen() Fired." );
        }
    }

    void OnDismissScreen()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnDismissScreen() Fired." );
        }
    }

    void OnLeaveApplication()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnLeaveApplication() Fired." );
        }
    }

    void OnReceiveAdInterstitial()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnReceiveAdInterstitial() Fired." );
        }
    }

    void OnFailedToReceiveAdInterstitial( string err )
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err );
        }
    }

    void OnPresentScreenInterstitial()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnPresentScreenInterstitial() Fired." );
        }
    }

    void OnDismissScreenInterstitial()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnDismissScreenInterstitial() Fired." );
        }
    }

    void OnLeaveApplicationInterstitial()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnLeaveApplicationInterstitial() Fired." );
        }
    }

    void OnAdShown()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnAdShown() Fired." );
        }
    }

    void OnAdHidden()
    {
        if ( _debug )
        {
            Debug.Log( GetType() + " - OnAdHidden() Fired." );
        }
    }

}
