/*
 * Checks an object by reflection and reports each string property that is null or empty as a
 * required-field ValidationResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace common
{
    public static class Utils
    {

        public static IEnumerable<ValidationResult> ShowError<T>(T t)
        {
            // Uses the compile-time type T, so properties that exist only on a derived runtime
            // type are not checked.
            var properties = typeof(T).GetProperties();
            List<ValidationResult> results = new List<ValidationResult>() ;
            foreach (var prop in properties)
            {
                //check only strings
                if (prop.PropertyType == typeof(string))
                {
                    string value = (string)prop.GetValue(t,null);
                    // Whitespace-only text passes. A null Name property yields "Name is
                    // required!".
                    if(String.IsNullOrEmpty(value)) results.Add(new ValidationResult(String.Format("{0} is required!",prop.Name)));
                }                        
            }
            return results;
        }

       
    }
}
