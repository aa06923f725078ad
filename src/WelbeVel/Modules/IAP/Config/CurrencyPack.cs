/*
 * Serializable currency pack editable in the Inspector: an ID that the header says must match the
 * in-app purchase ID, the amount of currency it grants and a remove-ad flag, read through getters
 * and changed through setters.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.IAP.Config
{
	[Serializable]
	public class CurrencyPack
	{
		[Header("The pack id, should match the iap id.")]
		[SerializeField]
		private string _packID;
		[Header("Amount of curreny to give.")]
		[SerializeField]
		private int _amount;
		[Header("Show Adverts?")]
		[SerializeField]
		private bool _isRemoveAd;
		public string PackID
		{
			get
			{
				return _packID;
			}
		}
		public int Amount
		{
			get
			{
				return _amount;
			}
		}
		public bool IsRemoveAd
		{
			get
			{
				return _isRemoveAd;
			}
		}

		public void SetPackID(string packID)
		{
			_packID = packID;
		}

		public void SetAmount(int amount)
		{
			_amount = amount;
		}

		public void SetIsRemoveAd(bool isRemoveAd)
		{
			_isRemoveAd = isRemoveAd;
		}
	}
}
