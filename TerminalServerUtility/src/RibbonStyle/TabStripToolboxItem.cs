/*
 * Toolbox entry for the forms designer: dropping a TabStrip also creates a TabPageSwitcher, places
 * it 3 pixels below the strip and links it to the strip. The extra component and its property
 * settings are made inside one designer transaction. Property changes go through the change
 * service so serialization and undo record them. The deserialization constructor lets the toolbox
 * restore the item from its serialized form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Reflection;

namespace RibbonStyle
{
    [Serializable]
    class TabStripToolboxItem : ToolboxItem
    {
        public TabStripToolboxItem() { }
        public TabStripToolboxItem(Type toolType) : base(toolType) { }
        /// <summary>
        /// Needed because the class is Serializable; Deserialize restores the base ToolboxItem
        /// state.
        /// </summary>
        private TabStripToolboxItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost host)
        {
            // The base creates the TabStrip itself; the switcher is added afterwards.
            IComponent[] components = base.CreateComponentsCore(host);
            Control parentControl = null;
            ControlDesigner parentControlDesigner = null;
            TabStrip tabStrip = null;
            IComponentChangeService changeSvc = (IComponentChangeService)host.GetService(typeof(IComponentChangeService));

            if (components.Length > 0)
            {
                if (components[0] is TabStrip)
                {
                    tabStrip = components[0] as TabStrip;
                    ITreeDesigner tabStripDesigner = host.GetDesigner(tabStrip) as ITreeDesigner;
                    // The strip's parent designer supplies the container whose Controls collection
                    // is reported as changed below.
                    parentControlDesigner = (tabStripDesigner.Parent as ControlDesigner);
                    if (parentControlDesigner != null)
                    {
                        parentControl = parentControlDesigner.Control;
                    }
                }
            }
            if (host != null)
            {
                TabPageSwitcher TabSwitcher = null;
                DesignerTransaction dt = null;
                try
                {
                    try
                    {
                        // A transaction groups the switcher's creation and setup into one undo
                        // step.
                        dt = host.CreateTransaction("add tabswitcher");
                    }
                    catch (CheckoutException exception)
                    {
                        // If the user cancels checkout, only the base components are returned and
                        // no switcher is made. Other checkout failures propagate.
                        if (exception == CheckoutException.Canceled)
                        {
                            return components;
                        }
                        throw exception;
                    }
                    MemberDescriptor pc = TypeDescriptor.GetProperties(parentControlDesigner)["Controls"];
                    
                    TabSwitcher = (host.CreateComponent(typeof(TabPageSwitcher)) as TabPageSwitcher);
                    if (changeSvc != null)
                    {
                        // Reporting a change to the parent's Controls property tells the designer
                        // to reserialize it, so the new switcher is written into the form's code.
                        changeSvc.OnComponentChanging(parentControl, pc);
                        changeSvc.OnComponentChanged(parentControl, pc, null, null);
                    }
                    Dictionary<string, object> properties = new Dictionary<string, object>();
                    // For example, a strip with Left 12 and Bottom 40 puts the switcher at (12,
                    // 43).
                    properties["Location"] = new System.Drawing.Point(tabStrip.Left, tabStrip.Bottom + 3);
                    properties["TabStrip"] = tabStrip;
                    SetProperties(TabSwitcher, properties, host);
                }
                finally
                {
                    if (dt != null)
                    {
                        // Runs even if setup throws, so whatever was created is committed as one
                        // transaction.
                        dt.Commit();
                    }
                }

                if (TabSwitcher != null)
                {
                    // The switcher is appended last: one base component gives a two-element array.
                    IComponent[] v = new IComponent[components.Length + 1];
                    Array.Copy(components, v, components.Length);
                    v[v.Length - 1] = TabSwitcher;
                    return v;
                }
            }
            return components;
        }

        private void SetProperties(Component component, Dictionary<string, object> properties, IDesignerHost host)
        {
            IComponentChangeService svc = (IComponentChangeService)host.GetService(typeof(IComponentChangeService));
            foreach (string str in properties.Keys)
            {
                // Each value is set through its property descriptor between the changing and
                // changed notifications, so the designer serializes it and records it for undo. A
                // name with no matching property sets nothing but still raises both notifications
                // with a null member.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(component)[str];
                if (svc != null)
                {
                    svc.OnComponentChanging(component, pd);
                }
                if (pd != null)
                {
                    pd.SetValue(component, properties[str]);
                }
                if (svc != null)
                {
                    svc.OnComponentChanged(component, pd, null, null);
                }
            }
        }

    }
}
