/*
 * Supplies the keyboard rules for the page thumbnail control. It mirrors the preview control's
 * collection but uses the UltraPrintPreviewThumbnailAction and UltraPrintPreviewThumbnailStates
 * enums. LoadDefaultMappings adds twelve key rows, and CreateActionStateMappingsCollection builds
 * the separate per-action table of required state flags. Both tables hold states as long, which is
 * why IsActionAllowed widens the typed state before calling the base. The typed indexer,
 * GetEnumerator and CopyTo hide the base members, and each of them calls VerifyMappingsAreLoaded
 * first.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Collections;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Key action mappings for the page thumbnail control.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PreviewThumbnailKeyActionMappingsCollection : KeyActionMappingsBase
	{	
		/// <summary>
		/// Constructor.
		/// </summary>
		public PreviewThumbnailKeyActionMappingsCollection()
			: base(10)
		{
		}


		#region Base class overrides

        /// <summary>
        /// Loads the default mappings
        /// </summary>
		public override void LoadDefaultMappings()
		{
			// The columns are the key, the action, the disallowed states, the required states, the
			// disallowed modifiers and the required modifiers. Every row requires Pages and
			// disallows no state. For Next, the row that disallows SpecialKeys.All gives
			// ScrollPageDown, and the row that requires SpecialKeys.ShiftCtrl gives
			// ScrollToBottom. Up and Down pair the same way with ScrollToTop and ScrollToBottom.
			// Unlike the preview control's defaults, there are no Space, Add or Subtract rows, so
			// ZoomIn and ZoomOut get no default key.
			PreviewThumbnailKeyActionMapping [] mappings = {         
                                    new PreviewThumbnailKeyActionMapping(Keys.Prior,	UltraPrintPreviewThumbnailAction.ScrollPageUp,	UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.All,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.Prior,    UltraPrintPreviewThumbnailAction.ScrollToTop,     UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,  SpecialKeys.None,       SpecialKeys.ShiftCtrl),
                                    new PreviewThumbnailKeyActionMapping(Keys.Next,		UltraPrintPreviewThumbnailAction.ScrollPageDown,	UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.All,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.Next,     UltraPrintPreviewThumbnailAction.ScrollToBottom,  UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,  SpecialKeys.None,       SpecialKeys.ShiftCtrl),
                                    new PreviewThumbnailKeyActionMapping(Keys.Home,		UltraPrintPreviewThumbnailAction.ScrollToTop,		UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.None,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.End,		UltraPrintPreviewThumbnailAction.ScrollToBottom,	UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.None,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.Up,		UltraPrintPreviewThumbnailAction.ScrollUp,		UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.All,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.Up,       UltraPrintPreviewThumbnailAction.ScrollToTop,     UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,  SpecialKeys.None,       SpecialKeys.ShiftCtrl),
                                    new PreviewThumbnailKeyActionMapping(Keys.Down,		UltraPrintPreviewThumbnailAction.ScrollDown,		UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.All,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.Down,     UltraPrintPreviewThumbnailAction.ScrollToBottom,  UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,  SpecialKeys.None,       SpecialKeys.ShiftCtrl),
                                    new PreviewThumbnailKeyActionMapping(Keys.Left,		UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.All,		SpecialKeys.None),
                                    new PreviewThumbnailKeyActionMapping(Keys.Right,	UltraPrintPreviewThumbnailAction.ScrollToNextPage,     UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,	SpecialKeys.All,		SpecialKeys.None),

			};

			// Adds the twelve rows in array order through Add. No row is removed or checked
			// against existing mappings first.
			foreach (PreviewThumbnailKeyActionMapping map in mappings)
			{
				this.Add(map);
			}
		}

	


        #region Indexer

        /// <summary>
        /// Indexer.
        /// </summary>
        public new PreviewThumbnailKeyActionMapping this[int index]
        {
            get
            {
                // Uses the same VerifyMappingsAreLoaded check as GetEnumerator and CopyTo, so
                // every typed read passes through it.
                this.VerifyMappingsAreLoaded();

                // Casts the GetItem result to the thumbnail mapping type. An element of another
                // KeyActionMappingBase subtype, such as a preview control mapping, would throw
                // InvalidCastException here.
                return (PreviewThumbnailKeyActionMapping)this.GetItem(index);
            }

            set
            {
                this.VerifyMappingsAreLoaded();

                // Puts the mapping into List at index unchanged. The ActionCode enum validation in
                // the mapping's setter does not run on this path.
                this.List[index] = value;
            }
        }

        #endregion //Indexer


        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator for the contained <see cref="PreviewThumbnailKeyActionMapping"/>.
        /// </summary>
        /// <returns>A <see cref="PreviewThumbnailKeyActionMappingsCollection.PreviewThumbnailKeyActionMappingEnumerator"/>.</returns>
        public new PreviewThumbnailKeyActionMappingEnumerator GetEnumerator()
        {
            // Because this method hides the base method with new, only callers whose static type
            // is this collection get the thumbnail-typed enumerator. A KeyActionMappingsBase
            // reference still reaches the base GetEnumerator.
            this.VerifyMappingsAreLoaded();

            return new PreviewThumbnailKeyActionMappingEnumerator(this);
        }

        /// <summary>
        /// Enumerator for the control's <see cref="PreviewThumbnailKeyActionMapping"/>.
        /// </summary>
        public class PreviewThumbnailKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Constructor.  Returns an enumerator that can be used to iterate through a collection of KeyActionMapping objects.
            /// </summary>
            /// <param name="mappings">The KeyActionMapping collection to be enumerated.</param>
            public PreviewThumbnailKeyActionMappingEnumerator(PreviewThumbnailKeyActionMappingsCollection mappings)
                : base(mappings)
            {
            }


            /// <summary>
            /// Returns the current <see cref="PreviewThumbnailKeyActionMapping"/> in the collection. 
            /// </summary>
            public PreviewThumbnailKeyActionMapping Current
            {
                get
                {
                    // Takes the element from the explicitly implemented IEnumerator.Current of the
                    // base enumerator and casts it to the thumbnail mapping type.
                    return (PreviewThumbnailKeyActionMapping)((IEnumerator)this).Current;
                }
            }
        }

        #endregion //GetEnumerator

        #endregion //Base class overrides

        #region IsActionAllowed

        /// <summary>
        /// Returns true if the specified action is allowed for the given state.
        /// </summary>
        /// <param name="actionCode">The action code to be checked.</param>
        /// <param name="currentState">The current state of the associated control.</param>
        public bool IsActionAllowed(UltraPrintPreviewThumbnailAction actionCode, UltraPrintPreviewThumbnailStates currentState)
        {
            // Forwards the action enum as it is and widens the state flags to long, which is how
            // the key rows and the ActionStateMapping rows store them. For example, Pages |
            // PreviousPageAvailable becomes one long mask.
            return IsActionAllowed(actionCode, (long)currentState);
        }
        #endregion //IsActionAllowed

        #region CopyTo

        /// <summary>
        /// Copies the KeyActionMapping objects in this collection to a KeyActionMapping array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The KeyActionMapping array to which the collection elements will be copied.</param>
        /// <param name="index">The target index at which the copy will begin.</param>
        public void CopyTo(PreviewThumbnailKeyActionMapping[] array, int index)
        {
            this.VerifyMappingsAreLoaded();

            // The thumbnail-typed array parameter restricts the element type. The copy starting at
            // index is left to the base.
            base.CopyTo(array, index);
        }

        #endregion //CopyTo

        #region CreateActionStateMappingsCollection

        /// <summary>
        /// Creates the mappings collection
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // These rules decide whether an action is allowed no matter which key triggered it.
            // Every action needs Pages. Moving to the first or previous page needs
            // PreviousPageAvailable, and moving to the last or next page needs NextPageAvailable.
            ActionStateMapping[] pageActionStates = new ActionStateMapping[]{
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageUp,     (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageDown,   (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToTop,      (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToBottom,   (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollUp,         (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollDown,       (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageLeft,   (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageRight,  (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToLeft,     (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToRight,    (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollLeft,       (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollRight,      (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToFirstPage,(long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages | (long)UltraPrintPreviewThumbnailStates.PreviousPageAvailable),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToLastPage, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages | (long)UltraPrintPreviewThumbnailStates.NextPageAvailable),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages | (long)UltraPrintPreviewThumbnailStates.PreviousPageAvailable),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToNextPage, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages | (long)UltraPrintPreviewThumbnailStates.NextPageAvailable),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ZoomIn,			 (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages),
                new ActionStateMapping( UltraPrintPreviewThumbnailAction.ZoomOut,			 (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages)

                
            };


            // Wraps a newly built 18-row array in a new ActionStateMappingsCollection on each
            // call. There are no view-history actions here. ZoomIn and ZoomOut have rows even
            // though no default key maps to them. Worked case: Left maps to ScrollToPreviousPage,
            // whose row requires Pages | PreviousPageAvailable. With only Pages set, the key row's
            // requirement is met but this row's requirement is not.
            return new ActionStateMappingsCollection(pageActionStates);
        }

        #endregion //CreateActionStateMappingsCollection
	}
}
