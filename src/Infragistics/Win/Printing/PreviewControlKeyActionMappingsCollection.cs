/*
 * Supplies the keyboard rules for the preview control through two tables. LoadDefaultMappings
 * pairs keys and modifier masks with UltraPrintPreviewControlAction values.
 * CreateActionStateMappingsCollection builds a separate per-action table of required
 * UltraPrintPreviewControlStates flags. Both tables store state flags as long, and IsActionAllowed
 * converts the typed state the same way before handing it to the base. The indexer, GetEnumerator
 * and CopyTo hide base members so they can take or return preview-typed mappings, and each of them
 * runs VerifyMappingsAreLoaded before it touches the list.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Collections;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Key action mappings for the <see cref="UltraPrintPreviewControlBase"/> control.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PreviewControlKeyActionMappingsCollection : KeyActionMappingsBase
	{	
		/// <summary>
		/// Constructor.
		/// </summary>
		public PreviewControlKeyActionMappingsCollection()
			: base(10)
		{
		}


		#region Base class overrides

        /// <summary>
        /// Loads the default action mappings
        /// </summary>
		public override void LoadDefaultMappings()
		{
			// Each row gives, in order, the key, the action, the disallowed states, the required
			// states, the disallowed modifiers and the required modifiers. Every row disallows no
			// state and requires Pages. Where a key has two rows, the modifier masks separate
			// them. For Prior, the first row disallows SpecialKeys.All and requires nothing, which
			// gives ScrollPageUp. The second row disallows nothing and requires
			// SpecialKeys.ShiftCtrl, which gives ScrollToTop. Home and End put no mask on
			// modifiers, and Add and Subtract require Ctrl. Space also requires MouseActionHand,
			// so with Pages alone set its required mask is not met.
			PreviewControlKeyActionMapping [] mappings = {
				new PreviewControlKeyActionMapping( Keys.Prior,		UltraPrintPreviewControlAction.ScrollPageUp,		UltraPrintPreviewControlStates.None,	UltraPrintPreviewControlStates.Pages,																			SpecialKeys.All,	SpecialKeys.None	),
				new PreviewControlKeyActionMapping( Keys.Prior,     UltraPrintPreviewControlAction.ScrollToTop,			UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.ShiftCtrl),
				new PreviewControlKeyActionMapping( Keys.Next,		UltraPrintPreviewControlAction.ScrollPageDown,		UltraPrintPreviewControlStates.None,	UltraPrintPreviewControlStates.Pages,																			SpecialKeys.All,	SpecialKeys.None	),
				new PreviewControlKeyActionMapping( Keys.Next,      UltraPrintPreviewControlAction.ScrollToBottom,		UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.ShiftCtrl),
				new PreviewControlKeyActionMapping( Keys.Home,		UltraPrintPreviewControlAction.ScrollToTop,			UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.None),
				new PreviewControlKeyActionMapping( Keys.End,		UltraPrintPreviewControlAction.ScrollToBottom,		UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.None),
				new PreviewControlKeyActionMapping( Keys.Up,		UltraPrintPreviewControlAction.ScrollUp,			UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.All,    SpecialKeys.None),
				new PreviewControlKeyActionMapping( Keys.Up,        UltraPrintPreviewControlAction.ScrollToTop,			UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.ShiftCtrl),
				new PreviewControlKeyActionMapping( Keys.Down,		UltraPrintPreviewControlAction.ScrollDown,			UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.All,    SpecialKeys.None),
				new PreviewControlKeyActionMapping( Keys.Down,      UltraPrintPreviewControlAction.ScrollToBottom,		UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.ShiftCtrl),
				new PreviewControlKeyActionMapping( Keys.Add,		UltraPrintPreviewControlAction.ZoomIn,				UltraPrintPreviewControlStates.None,    UltraPrintPreviewControlStates.Pages,                                                                           SpecialKeys.None,   SpecialKeys.Ctrl),
				new PreviewControlKeyActionMapping( Keys.Subtract,	UltraPrintPreviewControlAction.ZoomOut,				UltraPrintPreviewControlStates.None,	UltraPrintPreviewControlStates.Pages,																			SpecialKeys.None,   SpecialKeys.Ctrl),
				new PreviewControlKeyActionMapping( Keys.Space,	    UltraPrintPreviewControlAction.ScrollPageDown,		UltraPrintPreviewControlStates.None,	UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.MouseActionHand,							SpecialKeys.All,	SpecialKeys.None ),
				new PreviewControlKeyActionMapping( Keys.Left,		UltraPrintPreviewControlAction.ScrollToPreviousPage,UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,																			SpecialKeys.All,	SpecialKeys.None ),
				new PreviewControlKeyActionMapping( Keys.Right,		UltraPrintPreviewControlAction.ScrollToNextPage,	UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,																			SpecialKeys.All,	SpecialKeys.None ),
			};

			// The 15 rows go through Add one at a time in array order. Nothing here clears the
			// list first or skips a key that already has a mapping.
			foreach (PreviewControlKeyActionMapping map in mappings)
			{
				this.Add(map);
			}
		}

		#region Indexer

        /// <summary>
        /// Indexer.
        /// </summary>
		public new PreviewControlKeyActionMapping this[int index] 
		{
			get 
			{ 
				// Runs the same VerifyMappingsAreLoaded check that GetEnumerator and CopyTo run,
				// so every typed access path passes through it before reading.
				this.VerifyMappingsAreLoaded();

				// The result of GetItem is cast to the preview mapping type. A slot holding any
				// other KeyActionMappingBase subtype would make this cast throw
				// InvalidCastException; it would not return null.
				return (PreviewControlKeyActionMapping)this.GetItem(index); 
			}

			set 
			{ 
				this.VerifyMappingsAreLoaded();

				// Stores the given mapping in List at index as it is. No enum validation runs on
				// this path, unlike the mapping's own ActionCode setter.
				this.List[index] = value; 
			}
		}

		#endregion //Indexer

		#region GetEnumerator

        /// <summary>
        /// Returns an enumerator used to iterate through the mappings.
        /// </summary>
		public new PreviewControlKeyActionMappingEnumerator GetEnumerator()
		{
			// The new modifier hides the base GetEnumerator. Code whose variable is typed as this
			// collection, including a foreach over it, gets the typed enumerator. Code holding a
			// KeyActionMappingsBase reference calls the base method instead.
			this.VerifyMappingsAreLoaded();

			return new PreviewControlKeyActionMappingEnumerator(this);
		}


        /// <summary>
        /// Enumerator for the control's <see cref="PreviewControlKeyActionMapping"/>.
        /// </summary>
        public class PreviewControlKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Constructor.  Returns an enumerator that can be used to iterate through a collection of KeyActionMapping objects.
            /// </summary>
            /// <param name="mappings">The KeyActionMapping collection to be enumerated.</param>
            public PreviewControlKeyActionMappingEnumerator(PreviewControlKeyActionMappingsCollection mappings)
                : base(mappings)
            {
            }


            /// <summary>
            /// Returns the current <see cref="PreviewControlKeyActionMapping"/> in the collection. 
            /// </summary>
            public PreviewControlKeyActionMapping Current
            {
                get
                {
                    // Reads the element through the explicit IEnumerator.Current of
                    // DisposableObjectEnumeratorBase and then casts it. This property only adds
                    // the typed view of that same element.
                    return (PreviewControlKeyActionMapping)((IEnumerator)this).Current;
                }
            }
        }

		#endregion // GetEnumerator


		#endregion //Base Class Overrides
    
        #region IsActionAllowed

        /// <summary>
        /// Returns true if the specified action is allowed for the given state.
        /// </summary>
        /// <param name="actionCode">The action code to be checked.</param>
        /// <param name="currentState">The current state of the associated control.</param>
        public bool IsActionAllowed(UltraPrintPreviewControlAction actionCode, UltraPrintPreviewControlStates currentState)
        {
            // The action enum is forwarded unchanged, while the state flags are widened to long.
            // This is the same form that the mapping constructor and the ActionStateMapping rows
            // store. For example, Pages | NextPageAvailable arrives as a single long bit mask.
            return IsActionAllowed(actionCode, (long)currentState);
        }
        #endregion //IsActionAllowed

        #region CopyTo

        /// <summary>
        /// Copies the KeyActionMapping objects in this collection to a KeyActionMapping array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The KeyActionMapping array to which the collection elements will be copied.</param>
        /// <param name="index">The target index at which the copy will begin.</param>
        public void CopyTo(PreviewControlKeyActionMapping[] array, int index)
        {
            this.VerifyMappingsAreLoaded();

            // The typed array parameter limits callers to preview mappings. The copy itself is
            // done by the base, starting at index in the target array.
            base.CopyTo(array, index);
        }

        #endregion //CopyTo
    
        #region CreateActionStateMappingsCollection

        /// <summary>
        /// Returns the action state mappings collection
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
			// Every action needs Pages. Previous and next view also need the matching history
			// state. The first and previous page moves need PreviousPageAvailable, and the last and
			// next page moves need NextPageAvailable.
			ActionStateMapping[] pageActionStates = new ActionStateMapping[]{
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageUp,         (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageDown,       (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToTop,			(long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToBottom,      (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollUp,             (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollDown,           (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageLeft,       (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageRight,      (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToLeft,        (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToRight,       (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollLeft,           (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollRight,          (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ZoomIn,        (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ZoomOut,       (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.PreviousView,         (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages | (long)UltraPrintPreviewControlStates.BackHistoryAvailable),
				new ActionStateMapping( UltraPrintPreviewControlAction.NextView,             (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages | (long)UltraPrintPreviewControlStates.ForwardHistoryAvailable),
				new ActionStateMapping( UltraPrintPreviewControlAction.ClearViewHistory,     (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToFirstPage,		(long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages | (long)UltraPrintPreviewControlStates.PreviousPageAvailable),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToLastPage,		(long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages | (long)UltraPrintPreviewControlStates.NextPageAvailable),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToPreviousPage,  (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages | (long)UltraPrintPreviewControlStates.PreviousPageAvailable),
				new ActionStateMapping( UltraPrintPreviewControlAction.ScrollToNextPage,      (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages | (long)UltraPrintPreviewControlStates.NextPageAvailable)
                
			};

            // Each call builds a new 21-row array and wraps it in a new
            // ActionStateMappingsCollection. This table also lists actions that have no default
            // key in LoadDefaultMappings: the horizontal scrolls, PreviousView, NextView,
            // ClearViewHistory, and the first and last page moves. Worked case: Right maps to
            // ScrollToNextPage, whose row requires Pages | NextPageAvailable. A state holding only
            // Pages meets the key row's requirement but not this one.
            return new ActionStateMappingsCollection(pageActionStates);
        }

        #endregion //CreateActionStateMappingsCollection
	}
}
