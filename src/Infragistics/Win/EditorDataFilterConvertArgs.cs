/*
 * Carries one value through an editor data-filter conversion. The constructor fixes the direction,
 * value, target type, editor, owner and owner context, and the handler can write back only through
 * the Handled and IsValid flags.
 */
namespace Infragistics.Win
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public class EditorDataFilterConvertArgs
    {
        private ConversionDirection direction;
        private bool handled;
        private object valueMbr;
        private Type destinationType;
        private bool isValid;
        private EmbeddableEditorBase editor;
        private EmbeddableEditorOwnerBase owner;
        /// <summary>
        /// Kept opaque and never exposed directly; callers only see what the owner's
        /// GetExternalContext makes of it.
        /// </summary>
        private object ownerContext;

        /// <summary>
        /// Only owner is checked for null, because Context dereferences it on every read; editor
        /// and ownerContext may be null.
        /// </summary>
        internal EditorDataFilterConvertArgs(ConversionDirection direction, object valueMbr, Type destinationType, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            this.direction = direction;
            this.handled = false;
            this.valueMbr = valueMbr;
            this.destinationType = destinationType;
            this.isValid = true;
            this.editor = editor;
            if (owner == null)
            {
                throw new Exception("Internal error: owner arg should never be null.");
            }
            this.owner = owner;
            this.ownerContext = ownerContext;
        }

        public ConversionDirection Direction
        {
            get
            {
                return this.direction;
            }
        }

        /// <summary>
        /// Starts false in the constructor; a handler sets it itself.
        /// </summary>
        public bool Handled
        {
            get
            {
                return this.handled;
            }
            set
            {
                this.handled = value;
            }
        }

        public object Value
        {
            get
            {
                return this.valueMbr;
            }
        }

        public Type DestinationType
        {
            get
            {
                return this.destinationType;
            }
        }

        /// <summary>
        /// Starts true in the constructor, so the value counts as valid unless a handler clears it.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
            set
            {
                this.isValid = value;
            }
        }

        public EmbeddableEditorBase Editor
        {
            get
            {
                return this.editor;
            }
        }

        public object Context
        {
            get
            {
                // Recomputed on each read rather than cached, so repeated reads ask the owner
                // again.
                return this.owner.GetExternalContext(this.ownerContext);
            }
        }
    }
}
