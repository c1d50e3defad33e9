/*
 * Holds entity validation attributes and runs them in insertion order against an EntitySet; adding
 * a collector attribute whose exact type is already present merges it into the existing one
 * instead of adding a second entry.
 */
namespace QualaLin.NonVisual.Data.BusinessObjects {
	using System.Collections;

	public class EntityValidationAttributeCollection : CollectionBase {
		
		public void Add(EntityValidationAttributeBase aEntityValidationAttribute) {
			CollectorAttributeBase attribute = aEntityValidationAttribute as CollectorAttributeBase;
			CollectorAttributeBase oldAttribute;

            if (attribute != null) {
                // The lookup matches the exact runtime type, so a collector subclass and its base
                // type are kept as separate entries.
                oldAttribute = (CollectorAttributeBase)this[attribute.GetType()];
                if (oldAttribute != null) {
                    oldAttribute.CombineWith(attribute);
                    return;
                }
            }

			List.Add(aEntityValidationAttribute);
		}

		public void AddRange(EntityValidationAttributeBase[] aEntityValidationAttributes) {
            foreach (EntityValidationAttributeBase attribute in aEntityValidationAttributes) {
				Add(attribute);
			}
		}

		private EntityValidationAttributeBase this[System.Type aType] {
			get {
				foreach (EntityValidationAttributeBase attribute in List) {
					if (attribute.GetType().Equals(aType))
						return attribute; 
				}
				return null;
			}
		}

		public void Validate(EntitySet aEntitySet) {
			foreach(EntityValidationAttributeBase attribute in this) {
				// A failing attribute halts the loop only when its own IsStopOnFirstError is set;
				// otherwise the remaining attributes still run.
				if (!attribute.Validate(aEntitySet) && attribute.IsStopOnFirstError) {
					break;
				}
			}
		}
	}
}
