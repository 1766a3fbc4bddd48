/*
 * Change-notification contracts: the base interface raises collection-level changes, and the
 * generic one adds an item-change event typed to the item.
 */
using System;
using System.Reflection.Emit;

namespace GEAP.Classes.Base.Data
{
	interface ICollectionChangedNotifier
	{
		event EventHandler<CollectionChangedArgs> CollectionChanged;
	}
	interface ICollectionChangedNotifier<T> : ICollectionChangedNotifier
	{
		event EventHandler<CollectionItemChangedArgs<T>> ItemChanged;
	}
}
