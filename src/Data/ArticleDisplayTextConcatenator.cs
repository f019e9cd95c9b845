/*
 * Keeps a list of article entries and turns it into one display string. ArticleListItem holds an
 * ID, a name, a display text, a PropertyValueCollection and a quantity. It compares and hashes on
 * those values. ArticleDisplayTextConcatenator merges entries that share an ID by adding their
 * quantities. It then joins the display texts in insertion order, with an optional "Nx " quantity
 * prefix.
 */
namespace MELTAZA.ELNOREN.Data
{
	using System;
    /// <summary>
    ///   Class <c>ArticleListItem</c> is used to identify each article entry for an item, or every metatarsal
    /// </summary>
    public class ArticleListItem : System.IComparable
	{
		private int id;
		private string name;
		private string displayText;
		private PropertyValueCollection article;
		/// <summary>
		/// Both constructors start quantity at 1, so each merge in AddArticle adds at least one
		/// unit unless a caller has lowered it.
		/// </summary>
		private int quantity;

		public ArticleListItem()
		{
			this.id = 0;
			this.name = "";
			this.displayText = "";
			this.article = null;
			this.quantity = 1;
		}

		public ArticleListItem(int id, string name, string displayText, PropertyValueCollection article)
		{
			this.id = id;
			this.name = name;
			this.displayText = displayText;
			this.article = article;
			this.quantity = 1;
		}

		public int ID 
		{
			get { return this.id; }
			set	{ this.id = value; }
		}
		
		public int Quantity 
		{
			get { return this.quantity; }
			set	{ this.quantity = value; }
		}
		
		public string Name 
		{
			get { return this.name; }
			set	{ this.name = value; }
		}
		
		public string DisplayText 
		{
			get { return this.displayText; }
			set	{ this.displayText = value; }
		}
		
		public PropertyValueCollection Article 
		{
			get { return this.article; }
			set	{ this.article = value; }
		}

		#region IComparable Members

		/// <summary>
		/// Orders by display text, then name, then ID. A null obj throws NullReferenceException
		/// from GetType. An object whose type is not exactly ArticleListItem, including a subclass,
		/// throws ArgumentException. A null displayText or name on this instance also throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			int result = 0;
			
			if(obj.GetType() == typeof(ArticleListItem))
			{
				ArticleListItem compareItem = (ArticleListItem)obj;

				result = this.displayText.CompareTo(compareItem.DisplayText);
				if(result == 0)
				{
					result = this.name.CompareTo(compareItem.name);
					if(result == 0)
					{
						result = this.id.CompareTo(compareItem.ID);
					}
				}
			}
			else
			{
				throw new System.ArgumentException("The comparison object is of the wrong type - it should be of type 'ArticleListItem'", "obj");
			}

			return result;
		}

		#endregion
		
		public override int GetHashCode()
		{
			// XORs the ID hash with the hashes of each non-null field. Items that Equals accepts
			// share the same strings, ID and article reference, so they get the same hash.
			int result = this.id.GetHashCode();

			if(this.displayText != null)
			{
				result ^= this.displayText.GetHashCode();
			}

			if(this.name != null)
			{
				result ^= this.name.GetHashCode();
			}

			if(this.article != null)
			{
				result ^= this.article.GetHashCode();
			}

			return result;
		}

		public override bool Equals(object obj)
		{
			bool result = true;

			if(obj != null && obj.GetType() == typeof(ArticleListItem))
			{
				ArticleListItem compareItem = (ArticleListItem)obj;

				result = (this.displayText == compareItem.DisplayText);
				if(result == true)
				{
					result = (this.name == compareItem.name);
					if(result == true)
					{
						result = (this.id == compareItem.ID);
						if(result == true)
						{
							// The casts to object force a reference comparison. Two distinct
							// collections with the same content make the items unequal.
							result = (object)this.article == (object)compareItem.Article;
						}
					}
				}
			}
			else
			{
				result = false;
			}

			return (result);
		}
	}

	/// <summary>
	///   Class <c>ArticleDisplayTextConcatenator</c> helps build a display text for an item's articles
	/// </summary>
	public class ArticleDisplayTextConcatenator
	{
		private System.Collections.Generic.List<ArticleListItem> articleItems;

        public ArticleDisplayTextConcatenator()
        {
			this.articleItems = new System.Collections.Generic.List<ArticleListItem>();
		}

		/// <summary>
		/// Matching uses only the ID. A second item with ID 5 adds its quantity to the stored entry
		/// and returns that stored entry. The passed item, with its name and display text, is
		/// dropped. Adding ID 5 twice with default quantities leaves one entry with quantity 2.
		/// </summary>
		public ArticleListItem AddArticle(ArticleListItem item)
		{
			ArticleListItem matchingItem = this.GetArticleMatchingID(item);
			
			if(matchingItem != null)
			{
				matchingItem.Quantity += item.Quantity;
				return matchingItem;
			}
			else
			{
				this.articleItems.Add(item);
				return item;
			}
		}

		public ArticleListItem AddArticle(int id, string name, string displayName, PropertyValueCollection article)
		{
			ArticleListItem item = new ArticleListItem(id, name, displayName, article);
			return this.AddArticle(item);
		}

		private ArticleListItem GetArticleMatchingID(ArticleListItem itemToMatch)
		{
			ArticleListItem result = null;
			
			foreach (ArticleListItem item in articleItems)
			{
				if(item.ID == itemToMatch.ID)
				{
					result = item;
					break;
				}
			}

			return result;
		}

		public string GetConcatenatedDisplayText()
		{
			return this.GetConcatenatedDisplayText(", ", true);
		}

		/// <summary>
		/// Entries with null or empty display text, or quantity of zero or less, are skipped and
		/// add no delimiter. With "Pad" at quantity 2 and "Wedge" at quantity 1, the default
		/// overload returns "2x Pad, Wedge". An empty list returns "".
		/// </summary>
		public string GetConcatenatedDisplayText(string delimiter, bool prependQuantitiesForDuplicates)
		{
			string result = "";
			string entryText;

			foreach (ArticleListItem item in this.articleItems)
			{
				entryText = ""; 
				
				if(item.DisplayText != null && item.DisplayText != "")
				{
					if(item.Quantity > 0)
					{
						if(item.Quantity > 1 && prependQuantitiesForDuplicates != false)
						{
							entryText = item.Quantity.ToString() + "x " + item.DisplayText;
						}
						else
						{
							entryText = item.DisplayText;
						}
					}
					
					if(entryText != "")
					{
						if(result == "")
						{
							result = entryText;	
						}
						else
						{
							result = result + delimiter + entryText;
						}
					}
				}
			}

			return result;
		}
	}
}
