using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace OSControl.Editor {
    /// <summary>
    /// Class NameCreationService  
    /// Provide names for controls while in the design surface.
    /// </summary>
    class NameCreationService : INameCreationService {
        /// <summary>
        /// CreateName(IContainer container, Type dataType)
        /// Matches the 'name to control' in the design surface container
        /// with the name of the control.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public string CreateName(IContainer container, Type dataType) {
            // A null container gives an empty name.
            if (container == null) {
                return "";
            }

            ComponentCollection comps = container.Components;

            int nMin=int.MaxValue;
            int nMax=int.MinValue;
            int nCount=0;
            for (int i = 0; i < comps.Count; i++) {
                Component comp = comps[i] as Component;
                // Only the exact type is counted, so subclasses are not included.
                if (comp.GetType() == dataType) {
                    nCount++;

                    string szName=comp.Site.Name;

                    // Only names of the form type name plus integer count, so "Fader2" gives 2. A
                    // name such as "FaderX" fails to parse and is skipped.
                    if (szName.StartsWith(dataType.Name)) {
                        try {
                            int id=int.Parse(szName.Substring(dataType.Name.Length));
                            if (id < nMin) {
                                nMin = id;
                            }

                            if (id > nMax) {
                                nMax=id;
                            }
                        }
                        catch(Exception) {}
                    }
                }
            }

            // When no existing name is numbered, numbering starts at 1.
            if (nCount==0 || nMax == int.MinValue) {
                return dataType.Name + "1";                
            }
            
            // For example, Fader3 and Fader5 give "Fader2", while Fader1 and Fader3 give "Fader4".
            // Gaps above the lowest number are never filled.
            if (nMin > 1) {
                int nextId=nMin-1;
                return dataType.Name + nextId.ToString();
            }
            else {
                int nextId=nMax+1;
                return dataType.Name + nextId.ToString();
            }
        }


        /// <summary>
        /// IsValidName(string name)
        /// Makes sure the name is not empty and starts with a letter.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsValidName(string name) {
            if (string.IsNullOrEmpty(name)) {
                return false;
            }
            if (!Char.IsLetter(name, 0)) {
                return false;
            }
            if (name.StartsWith("_")) {
                return false;
            }
            return true;
        }


        /// <summary>
        /// ValidateName(string name)
        /// </summary>
        /// <param name="name"></param>
        public void ValidateName(string name) {
            // Throwing here makes the host reject the name.
            if (false == IsValidName(name)) {
                throw new ArgumentException("Invalid name: " + name);
            }
        }
    }
}
