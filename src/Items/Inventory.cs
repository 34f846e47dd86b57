/*
 * Fixed array of item slots in which null means empty. Stackable items merge into the first stack
 * holding the same resource object; anything else takes the first free slot. Removal either lowers
 * a stack's count or clears a slot. Saving writes two parallel int arrays, one resource number and
 * one value per slot, and Load rebuilds the items through Item.GetItem.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.SaveLoad;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Items
{
	public class Inventory
	{
		public Item[] items;
		public int maxItems;
		/// <summary>
		/// Pixel spacing between columns and rows in DrawItems.
		/// </summary>
		int xP = 50;
		int yp = 50;

		public Inventory(int s)
		{
			Init(s);
		}

		public void Init(int size)
		{
			this.items = new Item[size];
			this.maxItems = size;
		}

		public void RemoveAll()
		{
			for (int i = 0; i < items.Length; i++)
			{
				this.items[i] = null;
			}
		}

		/// <summary>
		/// Matches by resource name rather than by object and sums each match's GetValue, so stacks
		/// of 3 and 4 of one resource satisfy an amount of 7.
		/// </summary>
		public bool Contains(Resource r, int amount)
		{
			int count = 0;
			for (int i = 0; i < items.Length; i++)
			{
				Item item = GetItem(i);
				if (item != null && item.res.name == r.name)
					count += item.GetValue();
			}
			return count >= amount;
		}
		
		public void RemoveDepleted()
		{
			for (int i = 0; i < this.items.Count<Item>(); i++)
			{
				if (this.items[i] != null && this.items[i].depleted)
					Remove(i);
			}
		}

		public int FindResource(Resource r)
		{
			for (int i = 0; i < items.Length; i++)
			{
				Item item = GetItem(i);
				// Only resource items count, matched by object reference; the first matching slot
				// is returned.
				if (item!=null&&(item is ResourceItem && ((ResourceItem)item).res == r))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// When every slot is taken, an item still fits only if it is a resource item whose
		/// resource already has a stack.
		/// </summary>
		public bool CanAdd(Item item)
		{
			if (!Full())
				return true;
			else if (Full() && item is ResourceItem && FindResource(item.GetRes()) >= 0)
				return true;
			return false;
		}

		public int StackCount(int index)
		{
			Item item = GetItem(index);
			if (item is ResourceItem)
			{
				return ((ResourceItem)item).count;
			}
			else if (item != null)
				return 1;
			return 0;
		}

		public void CombineInventory(Inventory toAdd)
		{
			for (int i = 0; i < toAdd.maxItems; i++)
			{
				Item item = toAdd.GetItem(i);
				if (item != null)
					AddItem(item.Copy());
			}
		}

		/// <summary>
		/// A non-resource item is removed whole whatever the amount. A stack is cleared once its
		/// count reaches zero or below.
		/// </summary>
		public void RemoveAmount(int index, int amount)
		{
			if (GetItem(index) is ResourceItem)
			{
				ResourceItem item = (ResourceItem)GetItem(index);
				item.count -= amount;
				if (item.count <= 0)
					this.items[index] = null;
			}
			else
			{
				this.items[index] = null;
			}
		}

		public void Remove(Resource r, int amount)
		{
			// Removes one unit per pass and searches again each time, so removal moves on to later
			// stacks and stops quietly when none remain. Removing 5 from stacks of 3 and 4 leaves
			// one stack of 2.
			for (int i = 0; i < amount; i++)
			{
				int index = FindResource(r);
				if (index != -1)
					RemoveAmount(index, 1);
			}
		}

		public void Remove(int i)
		{
			items[i] = null;
		}

		public void AddItem(Item i, int index)
		{
			if (Amount() < items.Length)
				items[index]=i;
		}

		public void AddItem(Item i)
		{
			if (i.stacks)
			{
				int slot = FindResource(i.GetRes());
				if (slot >= 0)
				{
					Item item = GetItem(slot);
					if (item is ResourceItem)
					{
						((ResourceItem)item).AddAmount(i.GetValue());
						return;
					}
				}
			}
			// When no slot is free, FindNextEmpty gives -1, and the count check in the
			// two-argument AddItem then stores nothing.
			this.AddItem(i, FindNextEmpty());
		}

		int FindNextEmpty()
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] == null)
					return i;
			}
			return -1;
		}

		public int Amount()
		{
			int n = 0;
			for (int i = 0; i < this.items.Length; i++)
			{
				if (this.items[i] != null)
					n++;
			}
			return n;
		}

		public Item GetItem(int index)
		{
			if (index >= this.items.Length)
				return null;
			return this.items[index];
		}

		public bool Full()
		{
			if (FindNextEmpty() < 0)
				return true;
			for (int i = 0; i < this.items.Length; i++)
			{
				if (this.items[i] == null)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Slot i is drawn at column i % xrow and row i / xrow. With xrow 5, slot 7 lands 100 px
		/// right of and 50 px below p.
		/// </summary>
		public void DrawItems(SpriteBatch b, Vector2 p, int xrow, int yrow, float d)
		{
			for (int i = 0; i < this.items.Length; i++)
			{
				Item itemInfo = this.items[i];
				if (itemInfo!=null)
					itemInfo.Draw(b, p + new Vector2(i % xrow * xP, i / xrow * yp), d);
			}
		}
		
		public List<Item> GetAll()
		{
			List<Item> all = new List<Item>();
			for (int i = 0; i < items.Length; i++)
			{
				if (GetItem(i) != null)
					all.Add(GetItem(i));
			}
			return all;
		}

		public InventorySaveData SaveInventory()
		{
			return new InventorySaveData 
			{ 
				items = GetSaveResources(), 
				values = GetSaveValues() 
			};
		}

		public void Load(InventorySaveData data)
        {
			if (data.items != null)
			{
				maxItems = data.items.Length;
				items = new Item[maxItems];
				for (int i = 0; i < data.items.Length; i++)
				{
					int item = data.items[i];
					// The array has already been resized to the saved length. Entries of -1 stay
					// empty; other entries index Resource.resources and are given their saved
					// value.
					if (item >= 0)
					{
						int value = data.values[i];
						items[i] = Item.GetItem(Resource.resources[item], value);
					}
				}
			}
        }

		private int[] GetSaveResources()
        {
			int[] ints = new int[maxItems];
			for (int i=0; i<maxItems; i++)
            {
				// Each resource's sprite number is saved as its id, and Load uses that id as an
				// index into Resource.resources. Empty slots are saved as -1, and their saved
				// value stays 0.
				if (items[i] == null)
					ints[i] = -1;
				else
					ints[i] = items[i].GetRes().sprite;
            }
			return ints;
        }

		private int[] GetSaveValues()
        {
			int[] ints = new int[maxItems];
			for (int i = 0; i < maxItems; i++)
			{
				if (items[i] != null)
					ints[i] = items[i].GetValue();
			}
			return ints;
		}
	}
}
