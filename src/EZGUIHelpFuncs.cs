/*
 * Validates text input and switches the input and rendering of a GameObject's UI controls on or
 * off across its whole hierarchy. EnableGUI sets the box collider and the controlIsEnabled flag of
 * text fields, buttons, radio buttons, toggle buttons and scroll lists, then recurses into each
 * child with the same arguments.
 */
using UnityEngine;

public class EZGUIHelpFuncs : MonoBehaviour
{
	public static bool IsTextInputValid( string a_str ) 
	{
		// Null and empty strings are invalid; a whitespace-only string still passes.
		if ( string.IsNullOrEmpty( a_str ) ) 
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// With a_renderOn false, renderers and component enabled flags are left alone, so a control
	/// stays visible while its collider and controlIsEnabled still follow a_enable.
	/// </summary>
	public static void EnableGUI( GameObject a_object, bool a_enable, bool a_renderOn = true )
	{
		if ( a_object == null ) 
		{
			return;
		}
		
		if ( a_object.renderer != null && a_renderOn ) 
		{
			a_object.renderer.enabled = a_enable;		
		}
		
		// The collider is toggled whatever a_renderOn is.
		if ( a_object.GetComponent( typeof( BoxCollider ) ) != null) 
		{
			( a_object.GetComponent( typeof( BoxCollider ) ) as BoxCollider ).enabled = a_enable;	
		}
		
		if ( a_object.GetComponent( typeof( UITextField ) ) != null ) 
		{
			( a_object.GetComponent( typeof( UITextField ) ) as UITextField ).controlIsEnabled = a_enable;	
			if ( a_renderOn ) 
			{
				( a_object.GetComponent( typeof( UITextField ) ) as UITextField ).enabled = a_enable;	
			}
		}
		
		if ( a_object.GetComponent( typeof( UIButton ) ) != null ) 
		{
			( a_object.GetComponent( typeof( UIButton ) ) as UIButton ).controlIsEnabled = a_enable;	
			if ( a_renderOn ) 
			{
				( a_object.GetComponent( typeof( UIButton ) ) as UIButton ).enabled = a_enable;	
			}
		}
		
		if ( a_object.GetComponent( typeof( UIRadioBtn ) ) != null ) 
		{
			( a_object.GetComponent( typeof( UIRadioBtn ) ) as UIRadioBtn ).controlIsEnabled = a_enable;	
			if ( a_renderOn ) 
			{
				( a_object.GetComponent( typeof( UIRadioBtn ) ) as UIRadioBtn ).enabled = a_enable;	
			}
		}
		
		if ( a_object.GetComponent( typeof( UIStateToggleBtn ) ) != null ) 
		{
			( a_object.GetComponent( typeof( UIStateToggleBtn ) ) as UIStateToggleBtn ).controlIsEnabled = a_enable;	
			if ( a_renderOn ) 
			{
				( a_object.GetComponent( typeof( UIStateToggleBtn ) ) as UIStateToggleBtn ).enabled = a_enable;	
			}
		}
		
		if ( a_object.GetComponent( typeof( UIScrollList ) ) != null )
		{
			( a_object.GetComponent( typeof( UIScrollList ) ) as UIScrollList ).controlIsEnabled = a_enable;	
			if ( a_renderOn ) 
			{
				( a_object.GetComponent( typeof( UIScrollList ) ) as UIScrollList ).enabled = a_enable;	
			}
		}
		
		bool l_continue = true;
		// The walk is depth-first and stops at childCount, or early if a child's gameObject is
		// null.
		for ( int i = 0; l_continue; ++i)
		{
			if ( i >= a_object.transform.childCount ) 
			{
				break;
			}
			GameObject l_child = a_object.transform.GetChild( i ).gameObject;
			if ( l_child == null ) 
			{
				l_continue = false;	
			}
			else 
			{
				EnableGUI( l_child, a_enable, a_renderOn );
			}
		}
	}
}
