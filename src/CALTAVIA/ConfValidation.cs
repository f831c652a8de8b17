/*
 * Holds two public boolean flags, validate_config and validate_resource, with no logic.
 */
namespace CALTAVIA
{
    public class ConfValidation
    {
        public bool validate_config;
        public bool validate_resource;
    }
}
