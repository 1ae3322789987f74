// Stand-in for the catalogue engine: a reader over rows held in memory. Not the real engine.
using System.Collections;
using System.Data.Common;

namespace Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

/// <summary>
/// Reads rows held in memory; a null in a row reads as <see cref="DBNull"/>, and the typed getters convert
/// the value they find.
/// </summary>
public class RowsDataReader : DbDataReader
{
    private IReadOnlyList<object[]> _rows;
    private int _position = -1;
    private bool _isClosed;

    public RowsDataReader(IReadOnlyList<string> names, IReadOnlyList<object[]> rows)
    {
        Names = names;
        _rows = rows;
    }

    public IReadOnlyList<string> Names { get; }

    public IReadOnlyList<object[]> Rows
    {
        get { return _rows; }
        protected set
        {
            _rows = value;
            _position = -1;
        }
    }

    public override object this[int ordinal] => GetValue(ordinal);

    public override object this[string name] => GetValue(GetOrdinal(name));

    public override int Depth => 0;

    public override int FieldCount => Names.Count;

    public override bool HasRows => _rows.Count > 0;

    public override bool IsClosed => _isClosed;

    public override int RecordsAffected => -1;

    public override bool Read()
    {
        return !_isClosed && ++_position < _rows.Count;
    }

    public override bool NextResult()
    {
        return false;
    }

    public override void Close()
    {
        _isClosed = true;
    }

    public override string GetName(int ordinal)
    {
        return Names[ordinal];
    }

    public override int GetOrdinal(string name)
    {
        for (var i = 0; i < Names.Count; i++)
        {
            if (string.Equals(Names[i], name, StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }

        throw new IndexOutOfRangeException(name);
    }

    public override object GetValue(int ordinal)
    {
        var row = _rows[_position];
        return (ordinal < row.Length ? row[ordinal] : null) ?? DBNull.Value;
    }

    public override int GetValues(object[] values)
    {
        var count = Math.Min(values.Length, FieldCount);
        for (var i = 0; i < count; i++)
        {
            values[i] = GetValue(i);
        }

        return count;
    }

    public override bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;

    public override Type GetFieldType(int ordinal) => typeof(object);

    public override string GetDataTypeName(int ordinal) => GetFieldType(ordinal).Name;

    public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));

    public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));

    public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));

    public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));

    public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));

    public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));

    public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));

    public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);

    public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));

    public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));

    public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));

    public override string GetString(int ordinal) => (string)GetValue(ordinal);

    public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
    {
        var data = (byte[])GetValue(ordinal);
        return Copy(data, dataOffset, buffer, bufferOffset, length);
    }

    public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
    {
        var data = GetString(ordinal).ToCharArray();
        return Copy(data, dataOffset, buffer, bufferOffset, length);
    }

    public override IEnumerator GetEnumerator()
    {
        return new DbEnumerator(this);
    }

    private static long Copy<T>(T[] data, long dataOffset, T[] buffer, int bufferOffset, int length)
    {
        if (buffer is null)
        {
            return data.Length;
        }

        var count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
        Array.Copy(data, dataOffset, buffer, bufferOffset, count);
        return count;
    }
}
