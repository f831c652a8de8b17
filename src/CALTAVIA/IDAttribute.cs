/*
 * Marks an id field. Validate itself accepts every value, while LastErrorStr supplies a
 * duplicate-id message.
 */
using System;

namespace CALTAVIA
{
    public class IDAttribute : ValidateAttribute
    {
        public bool AllowZeroId { get; set; }
        
        public override bool Validate(Object value, string path)
        {
            return true;
        }
        
        public override string LastErrorStr()
        {
            return "id必须唯一，该id出现重复";
        }
    }

}
