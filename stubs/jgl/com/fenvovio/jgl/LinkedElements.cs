// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
using System.Collections.Generic;

namespace com.fenvovio.jgl
{
	/// <summary>The linked chain behind SList and DList: a ring of nodes around one end marker,
	/// which is where finish() stands.</summary>
	[System.Serializable]
	internal sealed class LinkedElements
	{
		internal readonly ListNode end = new ListNode();

		internal int length;

		internal LinkedElements()
		{
			end.next = end;
			end.previous = end;
		}

		internal ListNode first => end.next;

		internal ListNode insertBefore(ListNode node, object value)
		{
			ListNode added = new ListNode { value = value, previous = node.previous, next = node };
			node.previous.next = added;
			node.previous = added;
			length++;
			return added;
		}

		internal object unlink(ListNode node)
		{
			if (node == end || node.removed)
			{
				throw new java.util.NoSuchElementException("No element at this position");
			}
			node.previous.next = node.next;
			node.next.previous = node.previous;
			node.removed = true;
			length--;
			return node.value;
		}

		internal void clear()
		{
			for (ListNode node = end.next; node != end; node = node.next)
			{
				node.removed = true;
			}
			end.next = end;
			end.previous = end;
			length = 0;
		}

		internal ListNode nodeAt(int index)
		{
			if (index < 0 || index >= length)
			{
				throw new java.lang.IndexOutOfBoundsException("Attempt to access index " + index + " when valid range is 0.." + (length - 1));
			}
			ListNode node = end.next;
			for (int i = 0; i < index; i++)
			{
				node = node.next;
			}
			return node;
		}

		/// <summary>The index of the first element in [first, last) equal to the value, or -1.</summary>
		internal int indexOf(int first, int last, object value)
		{
			int i = 0;
			for (ListNode node = end.next; node != end && i < last; node = node.next, i++)
			{
				if (i >= first && Equals(node.value, value))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>How many elements in [first, last) equal the value.</summary>
		internal int count(int first, int last, object value)
		{
			int n = 0;
			int i = 0;
			for (ListNode node = end.next; node != end && i < last; node = node.next, i++)
			{
				if (i >= first && Equals(node.value, value))
				{
					n++;
				}
			}
			return n;
		}

		/// <summary>Replaces the elements in [first, last) equal to oldValue and says how many.</summary>
		internal int replace(int first, int last, object oldValue, object newValue)
		{
			int n = 0;
			int i = 0;
			for (ListNode node = end.next; node != end && i < last; node = node.next, i++)
			{
				if (i >= first && Equals(node.value, oldValue))
				{
					node.value = newValue;
					n++;
				}
			}
			return n;
		}

		/// <summary>Removes at most limit elements in [first, last) equal to the value, the first ones, and says how many went.</summary>
		internal int remove(int first, int last, object value, int limit)
		{
			int n = 0;
			int i = 0;
			for (ListNode node = end.next; node != end && i < last && n < limit; node = node.next, i++)
			{
				if (i >= first && Equals(node.value, value))
				{
					unlink(node);
					n++;
				}
			}
			return n;
		}

		/// <summary>Unlinks the nodes from first up to, not including, last.</summary>
		internal int remove(ListNode first, ListNode last)
		{
			int n = 0;
			for (ListNode node = first; node != last && node != end; node = node.next)
			{
				unlink(node);
				n++;
			}
			return n;
		}

		internal object front()
		{
			if (length == 0)
			{
				throw new java.lang.IndexOutOfBoundsException("Attempt to access the front of an empty list");
			}
			return end.next.value;
		}

		internal object back()
		{
			if (length == 0)
			{
				throw new java.lang.IndexOutOfBoundsException("Attempt to access the back of an empty list");
			}
			return end.previous.value;
		}

		/// <summary>The first node whose key is not less than the key, in a chain kept sorted by less.</summary>
		internal ListNode lowerBound(object key, BinaryPredicate less, System.Func<object, object> keyOf)
		{
			ListNode node = end.next;
			while (node != end && less.execute(keyOf(node.value), key))
			{
				node = node.next;
			}
			return node;
		}

		/// <summary>The first node whose key is greater than the key, in a chain kept sorted by less.</summary>
		internal ListNode upperBound(object key, BinaryPredicate less, System.Func<object, object> keyOf)
		{
			ListNode node = lowerBound(key, less, keyOf);
			while (node != end && !less.execute(key, keyOf(node.value)))
			{
				node = node.next;
			}
			return node;
		}

		internal List<object> values()
		{
			List<object> values = new List<object>(length);
			for (ListNode node = end.next; node != end; node = node.next)
			{
				values.Add(node.value);
			}
			return values;
		}
	}
}
