/*
 * Holds all pattern templates under the TemplatePool XML root, kept sorted by name whenever
 * templates are added or removed through its methods. It checks that template names and field
 * placeholders are unique across the pool, and it finds templates and fields by Guid, by
 * placeholder or by the field they contain. Assigning PatternTemplates directly replaces the list
 * without sorting or checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FIBUExport.Common;
using System.Xml.Serialization;
using System.Resources;
using FIBUExport.Resources;
using FIBUExport.Configuration.DataType;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Configuration.TemplateFolder
{
    [Serializable()]
    [XmlRoot("TemplatePool")]
    public class TemplatePool : IHTMLOverview
    {
        private List<PatternTemplate> entities;

        public TemplatePool()
        {
            entities = new List<PatternTemplate>();
        }

        public void AddPatternTemplate(PatternTemplate entity)
        {
            // Names are compared exactly and case-sensitively, so "Bank" blocks another "Bank" but
            // not "bank"; a clash throws a plain Exception and leaves the list unchanged.
            if (IsNameUnused(entity.Name))
            {
                entities.Add(entity);
                // Sorting after each insert keeps the list ordered by Name through
                // PatternTemplate.CompareTo.
                entities.Sort();
            }
            else
            {
                throw new Exception("The name '" + entity.Name + "' exists already.");
            }
        }

        public void RemovePatternTemplate(PatternTemplate entity)
        {
            // Removes by reference, since PatternTemplate does not override Equals; a template not
            // in the list is ignored.
            entities.Remove(entity);
            entities.Sort();
        }

        public Boolean IsNameUnused(String name)
        {
            foreach (PatternTemplate entity in entities)
            {
                if (name == entity.Name)
                {
                    return false;
                }
            }
            return true;
        }

        public Boolean IsPlaceHolderUnused(string placeHolder, Guid editPatternDataField)
        {
            // Placeholders are compared case-insensitively with the current culture across every
            // template; the field whose Id equals editPatternDataField is skipped, so a field
            // being edited may keep its own placeholder, while a new field should pass an Id found
            // in no pool.
            foreach (PatternTemplate t in entities)
                if (t.DataFieldPool.DataFields.Any(patternDataField => String.Equals(placeHolder, patternDataField.PlaceHolder, StringComparison.CurrentCultureIgnoreCase) && patternDataField.Id != editPatternDataField))
                    return false;
            return true;
        }

        
        public PatternDataField GetPatternByPlaceHolder(string placeHolder)
        {
            // Returns the first match in template order, compared the same way as in
            // IsPlaceHolderUnused; null if none.
            foreach (PatternTemplate t in entities)
                foreach (PatternDataField patternDataField in t.DataFieldPool.DataFields.Where(patternDataField => String.Equals(placeHolder, patternDataField.PlaceHolder, StringComparison.CurrentCultureIgnoreCase)))
                    return patternDataField;
            return null;
        }

        public PatternTemplate GetPatternTemplate(Guid id)
        {
            return (from entity in PatternTemplates
                    where entity.Id == id
                    select entity).FirstOrDefault();
        }

        public PatternDataField GetPatternDataField(Guid id)
        {
            // Searches templates in list order and returns the first field with that Id, or null.
            return (from entity in PatternTemplates
                    select entity.GetDataField(id) into alias
                    where alias != null
                    select alias).FirstOrDefault();
        }

        public PatternTemplate GetTemplate(PatternDataField field)
        {
            // Matches by field Id, not by reference or Parent, so it also finds the template for a
            // different object that only shares the Id.
            return (from entity in PatternTemplates
                    select new { entity, alias = entity.GetDataField(field.Id) } into b
                    where b.alias != null
                    select b.entity).FirstOrDefault();
        }

        [XmlElement("PatternTemplate", Type=typeof(PatternTemplate))]
        public List<PatternTemplate> PatternTemplates
        {
            get { return entities; }
            // Replacing the list skips sorting and the name check; order stays as given until the
            // next add, remove or overview.
            set { entities = value; }
        }

        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Sorts the stored list in place, so rendering also reorders PatternTemplates.
            PatternTemplates.Sort();
            stringBuilder.AppendLine(string.Format("<div class=header>{0}</div>", Resource.GetString("S877")));
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine(@"<tr>");
            stringBuilder.AppendLine(@"<tr><th>" + Resource.GetString("S130") + "</th><th>" + Resource.GetString("S190") + "</th><th>" + Resource.GetString("S882") + "</th></tr>");

            foreach (PatternTemplate t in PatternTemplates)
            {
                stringBuilder.AppendLine(@"<tr>");
                stringBuilder.AppendLine(string.Format("<td class=row1>{0}</td>", t.Name));
                stringBuilder.AppendLine(string.Format("<td>{0}</td>", t.Description));
                // Shows how many fields each template's pool holds.
                stringBuilder.AppendLine(string.Format("<td>{0}</td>", t.DataFieldPool.DataFields.Count.ToString()));
                stringBuilder.AppendLine(@"</tr>");

            }

            stringBuilder.AppendLine(@"</table>");

            return stringBuilder.ToString();
        }
    }
}
