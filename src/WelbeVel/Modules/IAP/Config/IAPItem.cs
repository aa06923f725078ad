/*
 * Holds one in-app product's ID, name, description and localized price as strings. The constructor
 * routes each argument through its public setter, so every field is checked for null both at
 * construction and on each later change. Two items count as equal when their IDs match.
 */
using System;
using UnityEngine;

using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Config
{
	public class IAPItem : IIAPItem
	{
		string _id;
		string _name;
		string _description;
		string _localizedPrice;

		public IAPItem(string id, string name, string description, string price)
		{
			SetID(id);
			SetName(name);
			SetDescription(description);
			SetLocalizedPrice(price);
		}


		public string ID
		{
			get
			{
				return _id;
			}
		}
		public string Name
		{
			get
			{
				return _name;
			}
		}
		public string Description
		{
			get
			{
				return _description;
			}
		}
		public string LocalizedPrice
		{
			get
			{
				return _localizedPrice;
			}
		}

		public void SetID(string id)
		{
			if(id == null)
			{
				throw new ArgumentNullException("id");
			}
			_id = id;
		}

		public void SetName(string name)
		{
			if(name == null)
			{
				throw new ArgumentNullException("name");
			}
			_name = name;
		}

		public void SetDescription(string description)
		{
			if(description == null)
			{
				throw new ArgumentNullException("description");
			}
			_description = description;
		}

		public void SetLocalizedPrice(string price)
		{
			if(price == null)
			{
				throw new ArgumentNullException("price");
			}
			_localizedPrice = price;
		}

		public override bool Equals(object other)
		{
			// A null argument throws ArgumentNullException, and an object that isn't an IAPItem
			// makes the cast throw; only IDs are compared, so items with the same ID but different
			// prices are equal.
			if((IAPItem)other == null)
			{
				throw new ArgumentNullException("other");
			}
			return ((IAPItem)other).ID == _id;
		}
	}
}
