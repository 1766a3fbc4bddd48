using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using GeapCommon.Extensions;

namespace GEAP.Classes.Base.IO
{
    /// <summary>
    /// Защищённый метод считывания строк из определённого текстового файла.
    /// Реализует в себе поиск строк и возврат их в определённых коллекциях, поиск первых совпавших свойств и т. д.
    /// </summary>
    internal class TextFileReader
    {
        /// <summary>
        /// Очередь ранее запрошенных строк при их случайном считывании в процессе чтения стрима.
        /// Требуется для возможности возврата к строкам,
        /// при необходимости перемотать обратно для заполнения объектов класса по содержимому потока.
        /// </summary>
        private readonly ExtraLineCollection _extraLines;

        /// <summary>
        /// Путь к произвольному файлу, подлежащему чтению. Файл может быть как любой, так и определённого формата.
        /// </summary>
        private readonly string _filePath;

        // НОМЕР ТЕКУЩЕЙ СТРОКИ (НАЧИНАЕТСЯ С ПЕРВОЙ)
        private int _currentLineIndex;

        // ПОЗИЦИЯ КОРРЕКТИРУЕТСЯ ПО ТЕКУЩЕЙ ВОЗВРАТОМ В ПРЕДЫДУЩУЮ КОЛЛЕКЦИЮ НЕОБРАБОТАННЫХ СТРОК
        private long _position;

        /// <summary>
        /// Null means lines are not trimmed.
        /// </summary>
        private char[] _trimChars;

        /// <summary>
        /// Создаёт новый экземпляр метода считывания строк файла, описанного класом <see cref="InputFile" />.
        /// </summary>
        public TextFileReader(InputFile inputFile) : this(inputFile.FilePath)
        {
        }

        /// <summary>
        /// Создаёт новый экземпляр метода считывания строк файла, расположенного по указанному пути.
        /// </summary>
        /// <param name="filePath">Путь к файлу, подлежащему считыванию.</param>
        public TextFileReader(string filePath)
        {
            var info = new FileInfo(filePath);

            // Read once here. Reset relies on it to treat an empty file as finished without
            // opening it.
            FileSize = info.Length;
            _filePath = filePath;
            _extraLines = new ExtraLineCollection();
            // Must follow the FileSize and _extraLines assignments, since Reset reads the first
            // and clears the second.
            Reset();
        }

        /// <summary>
        /// Игнорирует пустые строки в процессе чтения.
        /// </summary>
        public bool IgnoreEmptyLines { get; set; } = true;

        /// <summary>
        /// Номер текущей строки в документе.
        /// </summary>
        // ReSharper disable once UnusedMember.Global
        public int CurrentLineIndex => _currentLineIndex - _extraLines.Count;

        /// <summary>
        /// Итерация чтения строк совершена до конца?
        /// </summary>
        // ReSharper disable once UnusedMember.Global
        public bool EndOfFile { get; private set; }

        /// <summary>
        /// Размер файла в байтах.
        /// </summary>
        public long FileSize { get; }

        /// <summary>
        /// Есть что читать?
        /// </summary>
        public bool HasLines => !EndOfFile || _extraLines.Count != 0;

        /// <summary>
        /// Текущие позиция курсора в потоке.
        /// </summary>
        public long Position => _position - _extraLines.TotalSize;

        /// <summary>
        /// Смотрит на строки файла до определённого кол-ва.
        /// </summary>
        /// <param name="maxLines">Максимальное кол-во строк.</param>
        /// <returns>Перечисление найденных строк файла.</returns>
        public IEnumerable<string> PeekLines(int maxLines)
        {
            // Take stops pulling from the file after maxLines lines. A zero or negative count
            // reads nothing.
            return PeekLines().Take(maxLines);
        }

        /// <summary>
        /// Смотрит на все строки файла.
        /// </summary>
        /// <returns>Перечисление найденных строк файла.</returns>
        public IEnumerable<string> PeekLines()
        {
            // Предварительно отдам всю очередь
            foreach (var extraLine in _extraLines)
            {
                // Queued lines are only looked at here, not dequeued.
                yield return extraLine.Line;
            }

            // Требуется, чтобы узнать количество прочитанных байтов за одну итерацию обёрнутого в функцию чтения строки
            var lastPos = _position;

            // Each file line is queued with the number of bytes _position moved while producing
            // it. For example, 120 to 135 gives 15. Skipped empty lines also move _position, so
            // their bytes fold into the next queued line's size.
            foreach (var line in readLinesFromReader())
            {
                enqueueExtraLine(line, _position - lastPos);
                // Updated only for yielded lines, so the queued sizes add up exactly to the
                // distance read.
                lastPos = _position;
                yield return line;
            }
        }

        /// <summary>
        /// Перечитывает и возвращает следующую строку файла.
        /// </summary>
        /// <returns>Следующая строка файла или пустая строка, если итерация уже завершена.</returns>
        public string ReadLine()
        {
            // An empty string is returned both at the end and for an empty line when
            // IgnoreEmptyLines is false. HasLines tells them apart.
            return ReadLines().DefaultIfEmpty("").First();
        }

        /// <summary>
        /// Перечитывает и возвращает оставшиеся строки файла до самого конца.
        /// </summary>
        /// <returns>Перечисление строк файла, оканчивающееся достижением конца файла.</returns>
        public IEnumerable<string> ReadLines()
        {
            // В первую очередь должна быть разобрана очередь неполных загрузок для приемлимой корректировки коллекций
            while (_extraLines.Count != 0)
            {
                // Queued lines come out first to keep file order. Each dequeue lowers TotalSize,
                // so Position advances by that line's size.
                yield return dequeueExtraLine();
            }

            // Reading resumes past the queued lines too. Stopping the enumeration early closes the
            // file, and the next read reopens and seeks.
            foreach (var line in readLinesFromReader())
            {
                yield return line;
            }
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до определённого кол-ва.
        /// </summary>
        /// <param name="maxLines">Максимальное кол-во строк.</param>
        /// <returns>Перечисление строк файла, оканчивающееся достижением конца файла.</returns>
        public IEnumerable<string> ReadLines(int maxLines)
        {
            return ReadLines().Take(maxLines);
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до первого ложного совпадения с условием предиката.
        /// </summary>
        /// <param name="predicate">Проверяемый на строках предикат.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="predicate" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <returns>Перечисление строк файла, завершающееся первым ложным совпадением на условии предиката <paramref name="predicate" /> или достижением конца файла, если все строки совпали.</returns>
        public IEnumerable<string> ReadUntil(Predicate<string> predicate)
        {
            return ReadWhile(line => !predicate(line));
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до первого совпадения с требуемой подстрокой <paramref name="match" />.
        /// </summary>
        /// <param name="match">Искомая подстрока.</param>
        /// <param name="containsMethod">Метод проверки вхождения подстроки.</param>
        /// <param name="comparison">Сравнение регистров подстрок.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="match" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Аргумент <paramref name="comparison" /> имеет неверное значение.</exception>
        /// <exception cref="InvalidEnumArgumentException">Аргумент <paramref name="containsMethod" /> имеет недопустимое значение.</exception>
        /// <returns>Перечисление строк файла, завершающееся на первом совпадении с искомой подстрокой <paramref name="match" /> или достижением конца файла, если подстрокой не найдено.</returns>
        public IEnumerable<string> ReadUntilContainsString(
            string match,
            StringContainsMethod containsMethod = StringContainsMethod.Contains,
            StringComparison comparison = StringComparison.InvariantCultureIgnoreCase)
        {
            // Built at call time, since this method is not an iterator. Any argument error it
            // raises comes before any line is read.
            var predicate = StringEdition.GetSafePredicate(containsMethod, match, comparison);
            return ReadUntil(predicate);
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до первого полного совпадения с требуемой строкой <paramref name="match" />.
        /// </summary>
        /// <param name="match">Искомая строка.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="match" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <returns>Перечисление строк файла, завершающееся на первом полном совпадении с искомой строкой <paramref name="match" /> или достижением конца файла, если искомой строки не найдено.</returns>
        public IEnumerable<string> ReadUntilEquals(string match)
        {
            // The default comparison still applies, so equality is case-insensitive unless
            // changed.
            return ReadUntilContainsString(match, StringContainsMethod.Equals);
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до первого ложного совпадения с условием предиката.
        /// </summary>
        /// <param name="predicate">Проверяемый предикат. При первом его невыполнении на строке итерация будет завершена.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="predicate" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <returns>Перечисление строк файла, завершающееся первым ложным совпадением на условии предиката <paramref name="predicate" /> или достижением конца файла, если все строки совпали.</returns>
        public IEnumerable<string> ReadWhile(Predicate<string> predicate)
        {
            // Требуется, чтобы узнать количество прочитанных байтов за одну итерацию обёрнутого в функцию чтения строки
            var lastPos = Position;

            // Предварительно отдам всю очередь
            foreach (var line in ReadLines())
            {
                if (!predicate(line))
                {
                    // The failing line was already consumed. It is pushed back to the queue front
                    // with its byte size, so the next read returns it and Position steps back. For
                    // example, lastPos 200 and Position 230 give 30.
                    returnExtraLine(line, Position - lastPos);
                    break;
                }

                lastPos = Position;
                yield return line;
            }
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до первого совпадения с требуемой подстрокой <paramref name="match" />.
        /// </summary>
        /// <param name="match">Искомая подстрока.</param>
        /// <param name="containsMethod">Метод проверки вхождения подстроки.</param>
        /// <param name="comparison">Сравнение регистров подстрок.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="match" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Аргумент <paramref name="comparison" /> имеет неверное значение.</exception>
        /// <exception cref="InvalidEnumArgumentException">Аргумент <paramref name="containsMethod" /> имеет недопустимое значение.</exception>
        /// <returns>Перечисление строк файла, завершающееся на первом совпадении с искомой подстрокой <paramref name="match" /> или достижением конца файла, если подстрокой не найдено.</returns>
        public IEnumerable<string> ReadWhileContainsString(
            string match,
            StringContainsMethod containsMethod = StringContainsMethod.Contains,
            StringComparison comparison = StringComparison.InvariantCultureIgnoreCase)
        {
            var predicate = StringEdition.GetSafePredicate(containsMethod, match, comparison);
            return ReadWhile(predicate);
        }

        /// <summary>
        /// Перечитывает и возвращает строки файла до первого полного совпадения с требуемой строкой <paramref name="match" />.
        /// </summary>
        /// <param name="match">Искомая строка.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="match" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <returns>Перечисление строк файла, завершающееся на первом полном совпадении с искомой строкой <paramref name="match" /> или достижением конца файла, если искомой строки не найдено.</returns>
        public IEnumerable<string> ReadWhileEquals(string match)
        {
            return ReadWhileContainsString(match, StringContainsMethod.Equals);
        }

        /// <summary>
        /// Считывает строки до первого ложного совпадения с предикатом в виде выражения <paramref name="pattern" />.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// Аргумент <paramref name="pattern" /> имеет пустое (<see langword="null" />) значение или
        /// аргумент <paramref name="options" /> имеет неверное значение.
        /// </exception>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="pattern" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Аргумент <paramref name="options" /> имеет неверное значение.</exception>
        /// <param name="options">Неявные опции класса <see cref="Regex" />.</param>
        /// <returns>Перечисление найденных строк, соответствующих заданному регулярному выражению в строке <paramref name="pattern" />.</returns>
        public IEnumerable<Match> ReadWhileMatch(string pattern, RegexOptions options = RegexOptions.None)
        {
            // The Regex is built at call time, so a null or invalid pattern throws before any line
            // is read.
            return ReadWhileMatch(new Regex(pattern, options));
        }

        /// <summary>
        /// Считывает строки до первого ложного совпадения с предикатом в виде выражения <paramref name="regex" />.
        /// </summary>
        /// <param name="regex">Регулярное выражение.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="regex" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <returns>Перечисление найденных строк, соответствующих заданному регулярному выражению <paramref name="regex" />.</returns>
        public IEnumerable<Match> ReadWhileMatch(Regex regex)
        {
            // This method is an iterator, so the null check runs on the first MoveNext, not at the
            // call.
            if (regex == null)
            {
                throw new ArgumentNullException(nameof(regex));
            }

            // Требуется, чтобы узнать количество прочитанных байтов за одну итерацию обёрнутого в функцию чтения строки
            var lastPos = Position;

            // Предварительно отдам всю очередь
            foreach (var line in ReadLines())
            {
                if (!regex.TryMatch(line, out var match))
                {
                    // Same push-back as in ReadWhile, so the first non-matching line is read again
                    // next time.
                    returnExtraLine(line, Position - lastPos);
                    break;
                }

                lastPos = Position;
                yield return match;
            }
        }

        /// <summary>
        /// Сбрасывает итерацию чтения на начало.
        /// </summary>
        public void Reset()
        {
            _position = 0;
            _currentLineIndex = 0;
            // An empty file starts at the end, so HasLines is false at once.
            EndOfFile = FileSize == 0;
            // With the queue empty and _position at 0, the next read reopens the file from its
            // start.
            _extraLines.Clear();
        }

        /// <summary>
        /// Устанавливает набор символов для обрезки в начале и в конце строки. Пустое значение означает пробелы и прочие управляющие символы.
        /// </summary>
        /// <param name="trimChars">Набор символов для обрезки начала и конца каждой строки.</param>
        // ReSharper disable once UnusedMember.Global
        public void SetTrimLineChars(params char[] trimChars)
        {
            // This applies only to lines read from the file afterwards. Queued lines keep the
            // trimming they were read with.
            _trimChars = trimChars.IsNullOrEmpty() ? null : trimChars;
        }

        /// <summary>
        /// Пропускает нужные строки, чтения однако не возвращая их.
        /// </summary>
        /// <param name="count">Количество строк для пропуска.</param>
        // ReSharper disable once UnusedMember.Global
        public void SkipLines(int count)
        {
            count = count.ClampMin(0);
            // The result is discarded. Lines are skipped only as far as this call enumerates
            // ReadLines.
            ReadLines().HasAtLeast(count);
        }

        /// <summary>
        /// Попытка «заглянуть» в строки файла и вернуть первую строку, соответствующую заданному регулярному выражению в <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">Регулярное выражение.</param>
        /// <param name="maxLines">Максимальное кол-во строк, на которые возможно заглянуть.</param>
        /// <param name="lineMatch">Найденная строка.</param>
        /// <exception cref="ArgumentNullException">Аргумент <paramref name="pattern" /> имеет пустое (<see langword="null" />) значение.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Аргумент <paramref name="maxLines" /> имеет неверное (отрицательное) значение.</exception>
        /// <returns>Строка соответствует выражению в <paramref name="pattern" />?</returns>
        public bool TryPeekMatchingLine(Regex pattern, int maxLines, out Match lineMatch)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }

            lineMatch = null;

            // Lines looked at stay queued, so a later read still returns them. Returning from
            // inside the loop closes the file.
            foreach (var line in PeekLines(maxLines))
            {
                if (pattern.TryMatch(line, out lineMatch))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Попытка «заглянуть» в строки файла и вернуть первую найденную строку, содержащую (в зависимости от <paramref name="containsMethod" />) указанную подстроку <paramref name="substr" />.
        /// </summary>
        /// <param name="substr">Подстрока, которую необходимо найти.</param>
        /// <param name="maxLines">Максимальное кол-во строк, на которые возможно заглянуть.</param>
        /// <param name="matchingLine">Найденная строка.</param>
        /// <param name="containsMethod">Метод проверки вхождения подстроки в строку целиком.</param>
        /// <param name="comparison">Сравнение регистров подстрок.</param>
        /// <exception cref="ArgumentException">Аргумент <paramref name="maxLines" /> имеет неверное (отрицательное) значение.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Аргумент <paramref name="comparison" /> имеет неверное значение.</exception>
        /// <exception cref="InvalidEnumArgumentException">Аргумент <paramref name="containsMethod" /> имеет недопустимое значение.</exception>
        /// <returns>Найденная строка соответствует условиям метода вхождения подстроки в строку <paramref name="containsMethod" />?</returns>
        public bool TryPeekMatchingLine(
            string substr,
            int maxLines,
            out string matchingLine,
            StringContainsMethod containsMethod = StringContainsMethod.Contains,
            StringComparison comparison = StringComparison.InvariantCultureIgnoreCase)
        {
            // Stays null when no line within maxLines matches.
            matchingLine = null;
            var predicate = StringEdition.GetSafePredicate(containsMethod, substr, comparison);

            foreach (var line in PeekLines(maxLines))
            {
                if (!predicate(line))
                {
                    continue;
                }

                matchingLine = line;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Выгружает первый элемент из коллекции ранее загруженных строк.
        /// </summary>
        /// <returns>Строка из выгруженной итерации.</returns>
        private string dequeueExtraLine()
        {
            return _extraLines.Dequeue().Line;
        }

        /// <summary>
        /// Ставит в очередь на будущую выгрузку указанную строку, её размер в текущем потоке и позицию курсора в нём относительно предыдущего.
        /// </summary>
        /// <param name="line">Строка для отправки в очередь.</param>
        /// <param name="size">Размер строки в байтах.</param>
        private void enqueueExtraLine(string line, long size)
        {
            _extraLines.Enqueue(line, size);
        }

        /// <summary>
        /// Возвращает указанную строку в начало очереди, сохраняя порядок остальных строк.
        /// </summary>
        /// <param name="line">Строка для возврата в очередь.</param>
        /// <param name="size">Размер строки в байтах.</param>
        private void returnExtraLine(string line, long size)
        {
            // Queue has no push-front, so it is rebuilt in order. Enqueue recomputes TotalSize
            // from the sizes.
            var rest = _extraLines.ToList();
            _extraLines.Clear();
            _extraLines.Enqueue(line, size);

            foreach (var extraLine in rest)
            {
                _extraLines.Enqueue(extraLine.Line, extraLine.Size);
            }
        }

        /// <summary>
        /// Считывает файл, очищая его буфер и выгружая необходимые строки по порядку их запроса.
        /// Удобная обёртка для многократно используемого метода вызова итератора.
        /// </summary>
        /// <returns>Перечисление строк, соответствующих выражению метода вызова итератора.</returns>
        private IEnumerable<string> readLinesFromReader()
        {
            // Once the end is reached the file is not reopened. Only Reset clears this flag.
            if (EndOfFile)
            {
                yield break;
            }

            // A new reader is opened on every call and closed when the enumeration ends or is
            // disposed. Line-ending detection therefore restarts after each seek.
            using var sr = new InnerStreamReader(_filePath);

            // A fresh reader reports end of stream when the file holds no chars after its byte
            // order mark. Such a file has FileSize above zero and still yields nothing.
            if (sr.EndOfStream)
            {
                EndOfFile = true;
                yield break;
            }

            // _position is a byte offset just past the last line taken from the file, including
            // lines still queued.
            sr.Seek(_position);

            while (!sr.EndOfStream)
            {
                var line = sr.ReadLine() ?? "";

                // Every physical line is counted, including empty lines that are skipped below.
                ++_currentLineIndex;
                // Stored before trimming and skipping, so an ignored empty line is still moved
                // past and not re-read.
                _position = sr.Position;

                if (_trimChars != null)
                {
                    // Trimming comes before the empty check, so a line trimmed to nothing is
                    // skipped as empty.
                    line = line.Trim(_trimChars);
                }

                if (IgnoreEmptyLines && string.IsNullOrEmpty(line))
                {
                    continue;
                }

                yield return line;
            }

            // Reached only if the loop runs to the end. A caller stopping early leaves EndOfFile
            // false.
            EndOfFile = true;
        }

        /// <summary>
        /// Size is the byte distance this line advanced in the file, including any skipped empty
        /// lines before it.
        /// </summary>
        [DebuggerDisplay("{Line}")]
        private class ExtraLine
        {
            public ExtraLine(string line, long size)
            {
                Line = line;
                Size = size;
            }

            public string Line { get; }

            public long Size { get; }
        }

        /// <summary>
        /// Очередь ранее считанных строк файла во избежание их потери при слишком большом начальном буфере ридера.
        /// </summary>
        private class ExtraLineCollection : IReadOnlyCollection<ExtraLine>
        {
            /// <summary>
            /// Внутреннее хранилище памяти. Механично является очередью.
            /// </summary>
            private readonly Queue<ExtraLine> _items;

            /// <summary>
            /// Создаёт новый экземпляр класса <see cref="ExtraLineCollection" />.
            /// </summary>
            public ExtraLineCollection()
            {
                // TotalSize always equals the sum of Size over the queued items. Clear, Enqueue
                // and Dequeue keep it so.
                _items = new Queue<ExtraLine>();
                TotalSize = 0;
            }

            public int Count => _items.Count;

            public long TotalSize { get; private set; }

            /// <summary>
            /// Требуется для полного сброса итерации при перезагрузки метода чтения файла.
            /// </summary>
            public void Clear()
            {
                _items.Clear();
                TotalSize = 0;
            }

            /// <summary>
            /// Вытягивает строку из буфера.
            /// </summary>
            /// <returns>Одно из очерёдных хранимых значений файла.</returns>
            public ExtraLine Dequeue()
            {
                var item = _items.Dequeue();
                TotalSize -= item.Size;
                return item;
            }

            /// <summary>
            /// Отправляет строку в буфера.
            /// </summary>
            /// <param name="line">Считанная строка.</param>
            /// <param name="size">Размер строки в байтах.</param>
            public void Enqueue(string line, long size)
            {
                Enqueue(new ExtraLine(line, size));
            }

            /// <inheritdoc />
            public IEnumerator<ExtraLine> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Отправляет строку в буфера.
            /// </summary>
            /// <param name="item">Экземпляр класса строки со всей её необходимой информацией.</param>
            private void Enqueue(ExtraLine item)
            {
                _items.Enqueue(item);
                TotalSize += item.Size;
            }
        }

        /// <summary>
        /// Более эффективный ридер потока <see cref="StreamReader" />, нежели стандартный.
        /// </summary>
        private class InnerStreamReader : IDisposable
        {
            /// <summary>
            /// Кэшированный экземпляр делегата получения буфера объекта ридера. Используется для определения текущей позиции потока чтения.
            /// </summary>
            private static FieldGetter<byte[]> _getByteBuffer;

        // ОПИСАНИЕ ПРИВАТНЫХ ПОЛЕЙ ОБЪЕКТА, КОТОРЫЕ ТРЕБУЕТСЯ ЗАМЕТИТЬ В ТОМ ЧИСЛЕ И ТАК, НЕВОЗМОЖНО ПОЛУЧИТЬ ОБРАТНО ИЗ ГОТОВОГО ИНСТАНА

        /// <summary>
        /// Кэшированный экземпляр делегата получения буфера объекта ридера. Используется для определения текущей позиции потока чтения.
        /// </summary>
        private static FieldGetter<char[]> _getCharBuffer;

        /// <summary>
        /// Кэшированный экземпляр делегата получения позиции в буфере объекта ридера. Используется для определения текущей позиции потока чтения.
        /// </summary>
        private static FieldGetter<int> _getCharPos;

        /// <summary>
        /// Кэшированный экземпляр делегата получения длины буфера объекта ридера. Используется для определения текущей позиции потока чтения.
        /// </summary>
        private static FieldGetter<int> _getCharLen;

        /// <summary>
        /// Кэшированный экземпляр делегата получения длины буфера объекта ридера. Используется для определения текущей позиции потока чтения.
        /// </summary>
        private static FieldGetter<int> _getByteLen;

        /// <summary>
        /// Буфер символов ридера.
        /// </summary>
        private readonly LineBuffer _buffer;

            /// <summary>
            /// Внутренний стандартный ридер потока.
            /// </summary>
            private readonly StreamReader _reader;

            private bool _ignoreCarriageReturn;
            private bool _ignoreLineFeed;
            private bool _hadReadLines;

            /// <summary>
            /// Кэшированная позиция потока чтения. Сбрасывается при чтении строки методом <see cref="ReadLine" />.
            /// </summary>
            private long? _position;

            /// <summary>
            /// Создаёт новый экземпляр класса <see cref="InnerStreamReader" />.
            /// </summary>
            /// <param name="filePath">Путь до файла, подлежащего исследованию.</param>
            public InnerStreamReader(string filePath)
            {
                _reader = new StreamReader(filePath);
                _buffer = new LineBuffer();
                _ignoreCarriageReturn = false;
                _hadReadLines = false;
            }

            /// <summary>
            /// Поток окончен?
            /// </summary>
            public bool EndOfStream => _reader.EndOfStream;

            /// <summary>
            /// Позиция в потоке в байтах, соответствующая концу последней прочитанной строки.
            /// </summary>
            public long Position
            {
                // Computed lazily and then cached until the next ReadLine or Seek, since each
                // computation runs five getters and an encoding byte count.
                get => _position ??= getActualPosition(_reader);
                private set => _position = value;
            }

            // ИСПОЛЬЗУЕТ ПОВТОРНО ВЫЧИСЛЯЕМОЕ ЗНАЧЕНИЕ ПОДОБИЯ ВСТРОЕННОГО СВОЙСТВА НЕ ДО КОНЦА ЗАВЕРШЁННОГО ЧТЕНИЯ СТРОКИ READLINE,
            // СЧИТАЕТ ТОЛЬКО ТУ ЧАСТК, ПРОЧИТАННУЮ ДО КОНЦА
            //
            // ИСПОЛЬЗУЕТСЯ ИСКЛЮЧИТЕЛЬНО ДЛЯ КЭШИРОВАНИЯ ЗНАЧЕНИЯ, ПОЛУЧЕННОГО НЕСКОЛЬКО РАЗ В ПЕРЕЗАГРУЗКЕ КЛАССА СВОЙСТВА POSITION
            private long getActualPosition(StreamReader reader)
            {
                // These are private StreamReader fields looked up by name. Their names depend on
                // the runtime, and a missing field makes createGetFieldDelegate throw.
                var charBuffer = getField(ref _getCharBuffer, "charBuffer");
                var charPos = getField(ref _getCharPos, "charPos");
                var charLen = getField(ref _getCharLen, "charLen");
                var byteBuffer = getField(ref _getByteBuffer, "byteBuffer");
                var byteLen = getField(ref _getByteLen, "byteLen");

                // Для корректировки совпадения позиций в потоке с фактическим прочитанным количеством
                var bytesUsed = reader.CurrentEncoding.GetByteCount(charBuffer, charPos, charLen - charPos);

                // Для корректировки совпадения позиций в потоке с позицией внутреннего буфера. Описанный метод именно его и возвращает!
                var charsMissed = 0;

                // Не требуется вычислений для однобайтовой кодировки, как раз равняется нулю
                if (byteLen > 0 && !reader.CurrentEncoding.IsSingleByte)
                {
                    // utf-8
                    if (reader.CurrentEncoding.CodePage == 65001)
                    {
                        byte checkByte = 0;

                        // Counts trailing UTF-8 continuation bytes (10xxxxxx) at the end of the
                        // raw buffer, setting one bit per byte in checkByte. For a buffer ending
                        // E2 82, 0x82 gives charsMissed 1 and checkByte 0b10.
                        while (byteBuffer[byteLen - charsMissed - 1] >> 6 == 0b10)
                        {
                            checkByte |= (byte) (1 << ++charsMissed);
                        }

                        // A lead byte (11xxxxxx) before the continuations belongs to the same
                        // sequence and is counted too. For E2 82, charsMissed becomes 2 and
                        // checkByte 0b110.
                        if (byteBuffer[byteLen - charsMissed - 1] >> 6 == 0b11)
                        {
                            checkByte |= (byte) (1 << ++charsMissed);
                        }

                        // Subtraction binds tighter than the shift, so the lead byte is shifted
                        // right by 7 - charsMissed. If its high bits equal checkByte, the sequence
                        // is complete and nothing is held back. E2 82 AC gives E2 >> 4 == 0b1110
                        // == checkByte, so the result is 0. E2 82 gives E2 >> 5 == 0b111, not
                        // 0b110, so 2 bytes stay missed.
                        if (charsMissed > 1 && byteBuffer[byteLen - charsMissed] >> 7 - charsMissed == checkByte)
                        {
                            charsMissed = 0;
                        }
                    }

                    // utf-16be
                    else if (reader.CurrentEncoding.CodePage == 1200)
                    {
                        if (byteBuffer[byteLen - 1] >= 0b11011000)
                        {
                            charsMissed = 2;
                        }
                    }

                    // utf-16le
                    else if (reader.CurrentEncoding.CodePage == 1201 && byteBuffer[byteLen - 2] >= 0b11011000)
                    {
                        charsMissed = 2;
                    }
                }

                // BaseStream.Position lies past everything the reader has buffered. Subtracting
                // the bytes of decoded but unconsumed chars, and of a trailing partial sequence,
                // gives the end of the last returned line. For example, 4096 - 100 unread ASCII
                // chars - 0 = 3996.
                return reader.BaseStream.Position - bytesUsed - charsMissed;
            }

            private TField getField<TField>(ref FieldGetter<TField> deleg, string fieldName)
            {
                if (deleg != null)
                {
                    // The compiled getter is stored through ref in a static field, so each field
                    // name is compiled once and shared by every reader instance.
                    return deleg(_reader);
                }

                deleg = createGetFieldDelegate<TField>(_reader, fieldName);
                return deleg(_reader);
            }

            #region IDisposable

            public void Dispose() => _reader.Dispose();

            #endregion

            /// <summary>
            /// Читает строку текстового файла в попытке учесть все возможные варианты кодировок текста. В частности, учитывает, что символы новой строки необязательно записываются в виде самого типичного представления - как символы перевода каретки (chr(0x0D), Carriage Return, CR, <code>\r</code>) и возврата курсора (chr(0x0A), Line Feed, LF, <code>\n</code>).
            /// </summary>
            /// <returns>Читаемая строка.</returns>
            public string ReadLine()
            {
                // Any cached position is stale once more chars are consumed.
                _position = null;

                while (!EndOfStream)
                {
                    // EndOfStream is checked before Read, so its -1 end marker is never cast to a
                    // char.
                    var ch = (char) _reader.Read();

                    switch (ch)
                    {
                        // If checkCR returns false, control falls to the plain '\r' case and the
                        // CR is dropped. An LF rejected by checkLF reaches default and is kept as
                        // text.
                        case '\r' when checkCR():
                        case '\n' when checkLF():
                            return returnCurrentLine();
                        case '\r':
                        // NUL chars are dropped rather than added to the line.
                        case '\0':
                            continue;
                        default:
                            _buffer.AppendChar(ch);
                            break;
                    }
                }

                // The last line may have no terminator. The result is "" if nothing was buffered.
                return returnCurrentLine();

                bool checkCR()
                {
                    if (_ignoreCarriageReturn)
                    {
                        return false;
                    }

                    // The first line ending seen by this reader decides the style. A CR followed
                    // by LF makes later CRs ignored. A lone CR makes later LFs ignored.
                    if (!_hadReadLines)
                    {
                        _hadReadLines = true;
                        // Peek does not consume the LF. It is read next and ends the line through
                        // checkLF.
                        _ignoreCarriageReturn = _reader.Peek() == '\n';

                        if (!_ignoreCarriageReturn)
                        {
                            _ignoreLineFeed = true;
                        }
                    }

                    return !_ignoreCarriageReturn;
                }

                bool checkLF()
                {
                    if (_ignoreLineFeed)
                    {
                        return false;
                    }

                    if (!_hadReadLines)
                    {
                        _hadReadLines = true;
                        // An LF before any CR means LF endings, so CRs are dropped from then on.
                        _ignoreCarriageReturn = true;
                    }

                    return true;
                }
            }

            /// <summary>
            /// Перемещает текущую позицию в потоке на <paramref name="position" />. Позиция в данном случае описывает её в байтах!
            /// </summary>
            /// <param name="position">Необходимая позиция в байтах для перемещения в стриме чтения.</param>
            public void Seek(long position)
            {
                if (!_hadReadLines)
                {
                    if (position == 0)
                    {
                        // Новый ридер уже стоит в начале, после прочитанной им метки порядка байтов
                        return;
                    }

                    // Peek makes the reader read from the start of the file and detect its
                    // encoding there. DiscardBufferedData then drops those chars so reading
                    // follows the seek.
                    _reader.Peek();
                    _reader.DiscardBufferedData();
                }

                _reader.BaseStream.Seek(position, SeekOrigin.Begin);
                // Caching the target lets Position answer without reflection before the first
                // line.
                Position = position;
            }

            /// <summary>
            /// Возвращает накопленную в буфере строку, отмечая, что строки уже читались.
            /// </summary>
            /// <returns>Прочитанная строка.</returns>
            private string returnCurrentLine()
            {
                var line = _buffer.GetLine();
                _hadReadLines = true;
                return line;
            }

            /// <summary>
            /// Строит и возвращает оттранслированное выражение вставки дочернего метода объекта текущего класса <see cref="StreamReader" />.
            /// </summary>
            /// <param name="reader">Регистр для создаваемого метода.</param>
            /// <param name="fieldName">Имя нужного поля метода типа <typeparamref name="TField" />.</param>
            /// <typeparam name="TField">Тип поля метода, нужного для получения.</typeparam>
            /// <exception cref="ArgumentException">Аргумент <paramref name="fieldName" /> имеет неверное значение.</exception>
            private static FieldGetter<TField> createGetFieldDelegate<TField>(
                StreamReader reader, string fieldName)
            {
                var type = reader.GetType();
                // Only fields declared on the exact runtime type are searched. The
                // underscore-prefixed name is the fallback.
                var fieldInfo = type.GetField(
                    fieldName,
                    BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField)
                    ?? type.GetField("_" + fieldName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic); // Mono's StreamReader names its fields _charBuffer, _charPos...

                if (fieldInfo == null)
                {
                    throw new ArgumentException(nameof(fieldName));
                }

                var parameter = Expression.Parameter(type, "reader");
                var getProp = Expression.Field(parameter, fieldInfo);
                // A compiled typed getter avoids a reflection call on each Position lookup.
                return Expression.Lambda<FieldGetter<TField>>(getProp, parameter).Compile();
            }

            /// <summary>
            /// Метод, используемый при получении позиции в массиве данного типа.
            /// </summary>
            /// <typeparam name="TField">Описывает тип выводимого поля получения.</typeparam>
            private delegate TField FieldGetter<out TField>(StreamReader reader);
        }

        /// <summary>
        /// Реализует буфер для более эффективного хранения текста в памяти.
        /// </summary>
        private class LineBuffer
        {
            private const int DefaultCharBufferSize = 4096;

            /// <summary>
            /// Хранилище символов возвращённой строки в процессе её чтения.
            /// </summary>
            private readonly char[] _charBuffer;

            /// <summary>
            /// Построитель строки для более эффективного тракта данных.
            /// </summary>
            private StringBuilder _builder;

            /// <summary>
            /// Настоящая позиция курсора в буфере для вставки нового символа.
            /// </summary>
            private int _charPos;

            /// <summary>
            /// Настоящий размер перемещённых в буфер символов.
            /// </summary>
            private int _currStrSize;

            /// <summary>
            /// Создаёт новый экземпляр класса <see cref="LineBuffer" />.
            /// </summary>
            public LineBuffer()
            {
                _charBuffer = new char[DefaultCharBufferSize];
                _charPos = 0;
                _currStrSize = 0;
            }

            /// <summary>
            /// Добавляет символ в <see cref="_charBuffer" /> буфер, увеличивая его, если требуется.
            /// </summary>
            /// <param name="ch">Добавляемый в буфер символ.</param>
            public void AppendChar(char ch)
            {
                // The array is copied to the builder only when full and another char arrives. A
                // line of exactly 4096 chars never uses the builder.
                if (_charPos >= _charBuffer.Length)
                {
                    _builder ??= new StringBuilder(DefaultCharBufferSize + 80);

                    _builder.Append(_charBuffer);
                    _charPos = 0;
                }

                _charBuffer[_charPos] = ch;
                // _currStrSize counts all chars of the line, while _charPos counts only those
                // still in the array.
                ++_currStrSize;
                ++_charPos;
            }

            /// <summary>
            /// Возвращает текущую накопленную строку в буфере построителе строк или в памяти буфера символов.
            /// </summary>
            /// <returns>Результат заполненного буфера символов.</returns>
            public string GetLine()
            {
                if (_currStrSize == 0)
                {
                    return "";
                }

                string line;

                if (_builder != null)
                {
                    if (_charPos != 0)
                    {
                        // Appends the tail after earlier full flushes. For example, 5000 chars
                        // gives 4096 + 904.
                        _builder.Append(_charBuffer, 0, _charPos);
                    }

                    line = _builder.ToString();
                    // Dropped so the next line starts without the previous content.
                    _builder = null;
                }
                else if (_charPos != 0)
                {
                    line = new string(_charBuffer, 0, _charPos);
                }
                else
                {
                    line = "";
                }

                _charPos = 0;
                _currStrSize = 0;

                return line;
            }
        }
    }
}
