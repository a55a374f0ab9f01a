/*
 * Holds state for showing address book contacts: the contacts, their pictures, a scroll view and
 * layout sizes.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class AddressBookDemo : NPDisabledFeatureDemo 
	{
		#region Fields

		/// <summary>
		/// Serialized, so a value set in the Inspector replaces the 150 default.
		/// </summary>
		[SerializeField]
		private 	float					m_eachRowHeight				= 150f;
		
		[SerializeField]
		private 	int						m_maxContactsToRender 		= 50;
		
		private		float					m_eachColumnWidth;
		
		private		AddressBookContact[]  	m_contactsInfo;
		
		private 	Texture[]				m_contactPictures;
		
		private 	VoxelBusters.Utility.GUIScrollView  	m_contactsScrollView;
		
		#endregion
	}
}
