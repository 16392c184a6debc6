/*
 * Abstract base for controls whose inner markup is parsed into the Resources collection, with Type
 * and ReferenceName set as attributes. During pre-render it calls the subclass hook to register
 * those resources, but only when at least one was declared.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using Seldelor.Config;
using Seldelor.Resources;

namespace Seldelor.WebControls
{
    [DefaultProperty("Resources"), PersistChildren(false),
    Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"),
    ParseChildren(true, "Resources")]
    public abstract class CompositeResourceBase : Control
    {
        private readonly ResourceCollection _resources = new ResourceCollection();
        private readonly ConfigMode          _mode = ConfigSectionHandler.Instance.Mode;

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public ResourceCollection Resources
        {
            get { return _resources; }
        }

        [DefaultValue(ResourceType.Unknown)]
        public ResourceType Type
        {
            get;

            set;
        }

        [DefaultValue("")]
        public string ReferenceName
        {
            get;

            set;
        }

        protected abstract void OnResourceDefinitionRequired();

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // An empty collection skips the hook, so no resource definition is created or extended
            // for this control.
            if (Resources.Count == 0)
                return;

            OnResourceDefinitionRequired();
        }
    }
}
