using System;

namespace NORNEREN
{ 
    //Add an export interface to grid Usercontrol classes.
        public interface IExportGridControl
    {
        /// <summary>
        /// The source is typed as object, so each implementer decides what it accepts.
        /// </summary>
        string Export(Object source, string filepath);
    }

    //what type of "outline side" is being exported.
    public enum CCPTypes {Company, Contact, Personnel, None}
    }
