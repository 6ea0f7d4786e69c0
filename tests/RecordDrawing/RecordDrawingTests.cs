using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using RecordDrawing;
using Record = RecordDrawing.Bean.Record.Record;
using Xunit;

namespace Tests.RecordDrawing
{
    public class RecordDrawingTests
    {
        [Fact]
        public void EachRecordClonedKeepsAllItsFields()
        {
            var types = typeof(Record).Assembly.GetTypes().Where(t => typeof(Record).IsAssignableFrom(t)).ToList();
            Assert.True(types.Count > 45);
            foreach (var type in types)
            {
                var record = (Record)Activator.CreateInstance(type, true);
                var fields = FieldsOf(type);
                foreach (var field in fields)
                {
                    field.SetValue(record, SampleOf(field.FieldType));
                }
                var clone = record.Clone();

                Assert.IsType(type, clone);
                Assert.NotSame(record, clone);
                foreach (var field in fields)
                {
                    Assert.True(Equals(field.GetValue(record), field.GetValue(clone)), type.Name + "." + field.Name);
                }
            }
        }

        [Fact]
        public void PririraFileMetadataReadsFromJson()
        {
            var file = LitJson.JsonMapper.ToObject<PririraFile>(
                "{\"AudioFileName\":\"a.mp3\",\"Width\":800,\"LocusDuration\":120000,\"AudioDuration\":118500,\"PririraFileType\":2}");

            Assert.Equal("a.mp3", file.AudioFileName);
            Assert.Equal(800, file.Width);
            Assert.Equal(PririraFileType.Android, file.PririraFileType);
            Assert.Equal(120000, file.Duration);
            Assert.Equal(2, PririraFile.StrToInt("2.5", 7));
            Assert.Equal(7, PririraFile.StrToInt("two", 7));
        }

        private static List<FieldInfo> FieldsOf(Type type)
        {
            var fields = new List<FieldInfo>();
            for (var t = type; t != typeof(object); t = t.BaseType)
            {
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            }
            return fields;
        }

        // A value that differs from the field type's default, so a field left out of a copy shows.
        private static object SampleOf(Type type)
        {
            if (type == typeof(string)) return "x";
            if (type == typeof(bool)) return true;
            if (type == typeof(char)) return 'x';
            if (type == typeof(DateTime)) return new DateTime(2020, 1, 2);
            if (type == typeof(Color)) return Color.FromArgb(1, 2, 3);
            if (type.IsEnum) return Enum.ToObject(type, 1);
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(3, type);
            return Activator.CreateInstance(type);
        }
    }
}
